/*
 * Regenerates two capped point pools, bp and sp, one point per fixed interval, and shows the
 * countdown to the next point. Each pass adds the seconds since the last award to the leftover
 * seconds kept in UserSession, grants whole points, and stores the remainder back. When a pool is
 * full, its timer and remainder are cleared.
 */
using UnityEngine;
using System.Collections;
using System;
using UnityEngine.UI;

public partial class CommonUI : CommonBehaviour<CommonUI> {
	 #region UI - Banner/Menu
	/// <summary>
	/// Loops forever, so it only advances while running as a started coroutine.
	/// </summary>
	IEnumerator UpdatePointUI(){ 
		DateTime dtBP = DateTime.Now;
		DateTime dtSP = DateTime.Now;
		while(true){
			if(UserSession.bp < UserSession.bpMax){
				SpTimeSpan = DateTime.Now - dtBP;
				SpTimeSpan += TimeSpan.FromSeconds(UserSession.remainTS); // track total ts left on clock
				 
				if(SpTimeSpan.TotalSeconds >= UserSession.bpTimeIncrement){
					// Example: with an increment of 300 and 650 elapsed seconds, 2 points are due.
					var pointsToAdd = (int)(SpTimeSpan.TotalSeconds / UserSession.bpTimeIncrement); // divide to see how many points to add since it last increment

					// Clamps the award so bp never exceeds bpMax.
					if (UserSession.bp + pointsToAdd > UserSession.bpMax){
						pointsToAdd = UserSession.bpMax - UserSession.bp;
					}

					UserSession.bp += pointsToAdd;
					AddBP (pointsToAdd, 0.5f);

					dtBP = DateTime.Now  ;
					// Keeps partial progress: 650 % 300 leaves 50 seconds toward the next point.
					UserSession.remainTS = (int)SpTimeSpan.TotalSeconds % UserSession.bpTimeIncrement;
					SpTimeSpan = TimeSpan.FromSeconds(UserSession.remainTS);
				}
				// Time left to the next point, e.g. 300 − 50 = 250 seconds.
				m_BPTimeText.text = FormatTimeSpanText(TimeSpan.FromSeconds(UserSession.bpTimeIncrement) - SpTimeSpan);
			}

			// A full pool stops accruing, so no leftover seconds carry over once it drops.
			if(UserSession.bp >= UserSession.bpMax) {
				SpTimeSpan = (TimeSpan.FromSeconds(  0));
                dtBP = DateTime.Now;
				UserSession.remainTS = 0;
				m_BPTimeText.text = FormatTimeSpanText(TimeSpan.FromSeconds(0));
			}

			if(UserSession.sp < UserSession.spMax){
				AuxTimeSpan = DateTime.Now - dtSP;
                AuxTimeSpan += TimeSpan.FromSeconds(UserSession.spTS); // track total ts left on clock

                if (AuxTimeSpan.TotalSeconds >= UserSession.spTimeIncrement){
					// Same integer division and remainder handling as for bp.
					var pointsToAdd = (int)AuxTimeSpan.TotalSeconds / UserSession.spTimeIncrement;
					if (UserSession.sp + pointsToAdd > UserSession.spMax){
						pointsToAdd = UserSession.spMax - UserSession.sp;
					}

                    UserSession.sp += pointsToAdd;
					SetSP (UserSession.sp);

					dtSP = DateTime.Now;

					UserSession.spTS = (int)AuxTimeSpan.TotalSeconds % UserSession.spTimeIncrement;
					AuxTimeSpan = TimeSpan.FromSeconds(UserSession.spTS);
				}
				m_SPTimeText.text = FormatTimeSpanText(TimeSpan.FromSeconds(UserSession.spTimeIncrement) - AuxTimeSpan);
            }

			if(UserSession.sp >= UserSession.spMax) {
				AuxTimeSpan = (TimeSpan.FromSeconds(0));
                dtSP = DateTime.Now;
				UserSession.spTS = 0;
				m_SPTimeText.text = FormatTimeSpanText(TimeSpan.FromSeconds(0));
			}

			// Polls ten times a second.
			yield return new WaitForSeconds(0.1f);
		}		
	}
	#endregion
}
