/*
 * A coroutine that fills one row of a recycled ranking list from m_UserDataList, or fetches
 * another page when the row lies past the loaded end or in the top two rows. While a fetch is
 * pending, isReqNow makes other rows just show themselves and stop. The callback clears it,
 * unlocks the screen, restarts Initend, merges the page through AddApiSuccess and fills the
 * waiting row.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class MenuRanking : BaseMenu
{
	private IEnumerator ItemRefreshRoutine(GameObject ItemObject, int ItemIndex)
	{
		if (ItemObject != null)
		{
			ItemObject.name = ItemIndex.ToString();
		}
		
		if (isReqNow)
		{
			ItemObject.SetActive(true);
			yield break;
		}
		
		// Stays true unless the list is non-empty and the index is past its end.
		bool isRankEnd = true;
		
		if (m_UserDataList.Count > 0 && m_UserDataList.Count <= ItemIndex)
		{
			uint sameRankCount = 0u;
			
			for (int i = m_UserDataList.Count - 2; i >= 0; i--)
			{
				if (m_UserDataList[m_UserDataList.Count - 1].GetRank() == m_UserDataList[i].Rank)
				{
					sameRankCount = sameRankCount + 1u;
				}
			}
			
			// For example, a last rank of 50 shared by two earlier rows gives 52, which ends the
			// list once it reaches FetchEnd.
			isRankEnd = m_UserDataList[m_UserDataList.Count - 1].Rank + sameRankCount >= GetNowSort().FetchEnd();
		}
		
		if (isInitEnd && m_UserDataList != null && m_UserDataList.Count > 1 && m_IsReInit == false)
		{
			// && binds before ||, so this means past the end with ranks left, or a top row without
			// the up limit enabled.
			if (m_UserDataList.Count <= ItemIndex && !isRankEnd || 1 >= ItemIndex && !m_UserDataList[0].IsUpLimitEnabled())
			{
				ItemObject.SetActive(false);
				ScreenManager.SetScreenLock(true);
				m_Scrollbar.enabled = true;
				m_ScrollRect.enabled = true;
				isReqNow = true;
				
				if (m_ScrollShowCoro != null)
				{
					StopCoroutine(m_ScrollShowCoro);
					m_ScrollShowCoro = null;
				}
				
				uint startRank;
				
				// A downward fetch starts one rank after the last loaded row, so a last rank of 40
				// gives 41.
				if (ItemIndex > 1)
				{
					startRank = m_UserDataList[m_UserDataList.Count - 1].GetRank() + 1u;
				}
				else
				{
					if ((long)(m_UserDataList[1].Rank - 187ul) >= (long)(ulong)GetNowSort().ObtainStartFlag())
					{
						startRank = (uint)(m_UserDataList[1].GetRank() - 187ul);
					}
					else
					{
						startRank = GetNowSort().ObtainStart();
					}
				}
				
				if (ItemIndex == 0)
				{
					ItemObject.GetComponent<MenuRankingItem>().Init(m_UserDataList[ItemIndex], m_UserDataList[ItemIndex].RecordId == m_Data.PrimaryValue, m_Type);
				}
				
				RankingRequest(startRank, delegate(object result)
				{
					isReqNow = false;
					m_ScrollShowCoro = StartCoroutine(Initend());
					// The second argument is true only for requests made from the top two rows (the page above).
					AddApiSuccess(result, ItemIndex <= 1);
					ScreenManager.IsScreenLocked = false;
					
					// The list may not have grown to this index, so the callback checks it again.
					if (0 <= ItemIndex && m_UserDataList.Count > ItemIndex)
					{
						ItemObject.SetActive(true);
						ItemObject.GetComponent<MenuRankingItem>().Init(m_UserDataList[ItemIndex], m_UserDataList[ItemIndex].RecordId == m_Data.PrimaryValue, m_Type);
					}
				});
				
				yield break;
			}
		}
		
		// Every loaded index, from 0 upward, that the request path above did not take is filled here.
		if (0 <= ItemIndex && m_UserDataList.Count > ItemIndex)
		{
			if (ItemObject != null)
			{
				ItemObject.SetActive(true);
				ItemObject.GetComponent<MenuRankingItem>().Init(m_UserDataList[ItemIndex], m_UserDataList[ItemIndex].RecordId == m_Data.PrimaryValue, m_Type);
			}
		}
		else if (ItemObject != null)
		{
			ItemObject.SetActive(false);
		}
	}
}
