/*
 * A menu screen that looks up another player by a numeric ID. Each edit of the input field enables
 * or disables the search button. A search sends a "friend/search" request. On a found result, the
 * player's sprite is loaded and then shown in a result popup, which can send a follow request and
 * release the sprite afterwards. Searching for one's own ID shows a message popup and sends no
 * request. Back and home both set transition suppression, fade out, then load another menu; Init
 * clears suppression once its fade in ends.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class FriendSearchMenu : BaseMenu
{
    [SerializeField]
    Text	m_PlayerIdLbl;   
    [SerializeField]
    InputField	m_TextInputField;
    [SerializeField]
    Image	m_SearchBtnImg;
    [SerializeField]
    Button	m_SearchBtn;
    [SerializeField]
    Text	m_SearchBtnLbl;
    [SerializeField]
    UnityUIAtlas	m_CommonUIAtlas;

    const string AgreeBtnSpriteName			= "com_btn_m_off_white";
    const string AgreeBtnUnableSpriteName	= "com_btn_m_gray";
    private readonly Color32 AgreeBtnLaberEnableColor	= new Color32( (byte)((float)0x3C), (byte)((float)0x3C), (byte)((float)0x3C),(byte)((float)0xFF));
    private readonly Color32 AgreeBtnLaberUnableColor	= new Color32( (byte)((float)0xB4), (byte)((float)0xB4), (byte)((float)0xB4),(byte)((float)0xFF));

    /// <summary>
    /// Sprite and ID from the last image load, kept so OnReleaseFriendImage can free the same
    /// resource later.
    /// </summary>
    private Sprite m_FriendImg;
    private ulong  m_FriendImgId;


    //通常モードのとき
    private void OnInitModeNormal()
    {
    	CommonUI.ShowTitle(CommonUI.ContentCategory.Other, TextLocalizer.GetText(TextKeys.NDMMKHAHBFB, string.Empty));
    	CommonUI.HideFooter();
    	CommonUI.ShowHome();
    	CommonUI.SetButtonLayout(CommonUI.LayoutKind.LayoutA);
    }
    
    protected override void OnBack()
    {
        base.OnBack();
        
        // Suppression is set before fading out; the next menu's Init is expected to clear it after
        // its fade in, as this menu's Init does.
        ScreenManager.SuppressTransition = true;
        ScreenManager.FadeOut(()=>
        {
            UnitySceneManager.LoadMenu(SceneId.FriendListMenu, null, true);
        });
    }

    public override void Init( Dictionary<string,object> parameters )
    {
    	base.Init(parameters);
    	
        m_PlayerIdLbl.text = UserSession.CurrentUserId.ToString();
        // The button starts disabled until OnValueChanged sees text that parses as an int.
        UpdateSearchButtonState(false);
        OnInitModeNormal();
        ScreenManager.FadeIn(() =>
        {
            ScreenManager.SuppressTransition = false;
        });
    }

    public override void OnExit()
    {
        base.OnExit();
        CommonUI.ShowFooter();
    }

    public void OnHome()
    {
    	SoundManager.PlaySE(2u, false);

        ScreenManager.SuppressTransition = true;
        ScreenManager.FadeOut(() =>
        {
            UnitySceneManager.LoadMenu(SceneId.MainMenu, null, true);
        });
    }

    public void onStoneShop()
    {
    }

    private void UpdateSearchButtonState(bool IsActivate)
    {
        if (IsActivate)
        {
            ImageHelper.SetAtlasSprite( m_SearchBtnImg, m_CommonUIAtlas.GetSprite(AgreeBtnSpriteName),false );
            m_SearchBtnLbl.color = AgreeBtnLaberEnableColor;
            m_SearchBtn.enabled = true;
        }
        else
        {
            ImageHelper.SetAtlasSprite( m_SearchBtnImg, m_CommonUIAtlas.GetSprite( AgreeBtnUnableSpriteName),false );
            m_SearchBtnLbl.color = AgreeBtnLaberUnableColor;
            m_SearchBtn.enabled = false;
        }
    }

    public void OnValueChanged()
    {
    	// The Trim check rejects whitespace-only text, which disables the button.
    	if ( !string.IsNullOrEmpty( m_TextInputField.text ) && m_TextInputField.text.Trim().Length >= 1 )
    	{
    		int num = 0;
    		
    		// For example, "123" parses and enables the button. "12a", or a number past the int
    		// range, fails and clears the field. This branch itself leaves the button state
    		// unchanged.
    		bool ret = int.TryParse(m_TextInputField.text, out num);
    		if ( ret == true )
    		{
    			UpdateSearchButtonState(true);
    		}
    		else
    		{
    			m_TextInputField.text = null;
    		}
    	}
    	else
    	{
    		UpdateSearchButtonState(false);
    	}
    }
    
    public void OnSearch()
    {
        SoundManager.PlaySE(2u, false);
        // This is an exact string match, so "0123" is not treated as the player's own ID "123" and
        // goes on to the request.
        if ( UserSession.CurrentUserId.ToString() == m_TextInputField.text )
        {
        	PopupManager.ShowPopupCommonConfirmMessage( TextLocalizer.GetText(TextKeys.APIAOGPHFJJ, string.Empty),
        		                                        TextLocalizer.GetText(TextKeys.OOBOAKBHCOD, string.Empty), null, true );
        }
        else
        {
        	StartSearch(m_TextInputField.text);
        }
    }
    
    //プレイヤーIDから検索をリクエストする
    private void StartSearch(string word)
    {
        Hashtable param = new Hashtable();
        
        // The server-side session ID identifies the requester; playerID carries the typed text
        // unchanged.
        param["userID"] = UserSession.UserId;//サーバから
        param["playerID"]   = word;//入力した値
        
        Action<System.Object> callback =
        (System.Object r) =>
        {
        	// Handling runs as a coroutine because a found result must wait for the image load
        	// before its popup opens.
        	StartCoroutine( OnFriendSearch(r) );
		};
		
        // On failure the handler only yields one frame, so nothing is shown.
        Api.Request( "friend/search", param, callback, OnSearchFailed, true );
    }

    IEnumerator OnSearchFailed()
    {
        yield return null;
    }

    IEnumerator OnRequestFriendImage(uint face)
    {
        // Waits for the queued load; the callback stores the sprite and its ID for the popup and
        // for release.
        yield return StartCoroutine( SpriteLoader.LoadSpriteByIdQueued( face, ( id, handle, sprite ) =>
        {
            m_FriendImg = sprite;
            m_FriendImgId = id;
        } ) );
    }
    
    #region CallBack
    
    IEnumerator OnFriendSearch(System.Object response)
    {
        // A null response ends the search silently.
        if (response == null)
        {
            yield break;
        }

        UserSummaryResponse search_info = new UserSummaryResponse(response);

        // Only 201 and 1 are handled; any other result type shows nothing.
        switch (search_info.FollowResultType)
        {
            case 201:
                PopupManager.ShowPopupCommonConfirmMessage(TextLocalizer.GetText(TextKeys.APIAOGPHFJJ, string.Empty),
                                                           TextLocalizer.GetText(TextKeys.MIKGDGODGBO, string.Empty), null, true);
                break;
            case 1:
                // The image is awaited first so m_FriendImg is set when the popup is built.
                yield return OnRequestFriendImage(search_info.CardId);

                PopupManager.ShowPopupFriendSearchResult(TextLocalizer.GetText(TextKeys.FFDFNBMGPGB, string.Empty)
                                                            , search_info
                                                            , m_FriendImg
                                                            , OnFollowRequest
                                                            , OnReleaseFriendImage
                                                            );
                break;
        }
    }
    
    private void OnFollowRequest(uint userId, string userName)
    {
        UserSession.RequestFollowUser(userId, userName, 1, null);
    }

    private void OnReleaseFriendImage()
    {
        // Passed to the result popup as its release callback, freeing the sprite by the ID stored
        // on load.
        SpriteLoader.ReleaseResource(m_FriendImgId);
    }

    #endregion

}
