/*
 * Checks whether voice data still needs downloading, opens the download scene with voice
 * arguments, and deletes installed voice files. Deletion starts in the RunDeleteVoices coroutine,
 * which asks for a yes/no answer, then calls StartDownloadCutScene after the popup closes.
 * StartDownloadCutScene removes each found file from storage and, through
 * downloadListAddOneAndOnCallBack, strips matching cache entries with the shared
 * cursorHideAudioManager downloader. A countdown over those cache callbacks reports success back
 * to the coroutine, which stops waiting and shows a completion popup.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public static class VoiceDataManager
{
    public const string VoiceRootPath = "sound/voice/";

    /// <summary>
    /// Set by StartDownloadCutScene before any cache update is queued and read inside
    /// downloadListAddOneAndOnCallBack's callbacks. It is cleared when the countdown ends or when
    /// no file was found.
    /// </summary>
    private static ContentDownloader cursorHideAudioManager = null;

    private static string voiceDeleteASKHeadText_
    {
        get
        {
            return TextLocalizer.GetText( HelpTextKind.Menu, "voice_delete_popup_title", string.Empty );
        }
    }

    private static string voiceDeleteASKText_
    {
        get
        {
            return TextLocalizer.GetText( HelpTextKind.Menu, "voice_delete_ask", string.Empty );
        }
    }
    
    private static string voiceDeleteCompleteText_
    {
        get
        {
            return TextLocalizer.GetText( HelpTextKind.Menu, "voice_delete_complete", string.Empty );
        }
    }
    
    private static string voiceDeleteFailedText_
    {
        get
        {
            return TextLocalizer.GetText( HelpTextKind.Menu, "voice_not_found", string.Empty );
        }
    }

    /// <summary>
    /// Reports false at once, without loading the cache, for null data or when JKBEBHHCBAD holds
    /// for the items. Otherwise the answer arrives only after EnsureCacheLoaded runs its callback:
    /// true when JKBEBHHCBAD does not hold for the changed entries.
    /// </summary>
    public static void CheckVoiceAvailable( ScreenData voiceData, Action<bool> onResult )
    {
        if( voiceData == null || ArrayUtility.JKBEBHHCBAD<object>( voiceData.Items ) )
        {
            onResult( false );
            return;
        }
        
        var dataManager = new ContentDownloader();
        dataManager.EnsureCacheLoaded( () =>
        {
            List<object> changedItems = dataManager.FilterChangedEntries( voiceData.Items );
            onResult( !ArrayUtility.JKBEBHHCBAD<object>( changedItems ) );
        } );
    }

    public static void OpenDownloadScene(
        ScreenData voiceData,
        AppState nextScene,
        Dictionary<string , object> passHash // シーン間で受け渡す為のやつ
    )
    {
        // The keys are string literals, so renaming one changes what the Download scene receives;
        // dlType is stored as the int value of the enum.
        Dictionary<string,object> sceneArgs = new Dictionary<string , object>();
        sceneArgs.Add( "downloadList",voiceData );
        sceneArgs.Add( "nextScene",nextScene );
        sceneArgs.Add( "passHash",passHash );
        sceneArgs.Add( "dlType",(int)ContentDownloader.DownloadMode.Voice );
        
        UnitySceneManager.LoadScene( AppState.Download,sceneArgs,true );
    }

    public static IEnumerator RunDeleteVoices( string voiceId, string voiceLabel, Action onFinished, params string[] voicePaths )
    {
        var isWaiting = true;
        var isDeleted = false;
        var isYes = false;

        // Records the answer and closes the popup; the actual work waits for the Closed event.
        Action<bool, Action> OnConfimCB = delegate ( bool yes, Action close )
        {
            isYes = yes;
            close();
        };

        Action<PopupBase> OnClosedCB = delegate ( PopupBase popup )
        {
            // Stays true while deletion runs and is set back to false after the wait ends.
            ScreenManager.FNOHEOJKIOF = true;
            if( isYes )
            {
                StartDownloadCutScene( voiceId, voiceLabel, delegate ( bool result )
                {
                    isDeleted = result;
                    isWaiting = false;
                }, voicePaths );
            }
            else
            {
                isWaiting = false;
            }
        };

        PopupManager.ShowTwoSelect( voiceDeleteASKHeadText_, string.Format( voiceDeleteASKText_, voiceId ), OnConfimCB ).Closed += OnClosedCB;
        // Resumes once isWaiting is cleared, either by a No answer or by the deletion callback.
        yield return new WaitWhile( () => isWaiting );

        ScreenManager.FNOHEOJKIOF = false;
        // Only success shows a popup here; StartDownloadCutScene shows the not-found message
        // itself.
        if( isDeleted )
        {
            PopupManager.ShowPopupCommonConfirmMessage(
                voiceDeleteASKHeadText_,
                string.Format( voiceDeleteCompleteText_, voiceId ),
                null,
                true );
        }
    }
    
    private static void StartDownloadCutScene(
        string voiceId,
        string voiceLabel,
        Action<bool> OnComplete,
        params string[] addDownloaFileList )
    {
        var isAdd = false;
        // The counter starts at the number of requested keys; each cache-removal callback counts
        // down a found key and the missing keys are counted down after the loop. OnComplete(true)
        // fires once it reaches zero.
        var remaining = addDownloaFileList.Length;
        // Example: three keys, two found. After the loop, remaining is 3 and missing is 1. The
        // while loop drops remaining to 2, and the two cache callbacks bring it to 0, firing
        // OnComplete(true).
        var missing = 0;
        Action onRemoved = () =>
        {
            remaining--;
            if( remaining <= 0 )
            {
                cursorHideAudioManager = null;
                OnComplete( true );
            }
        };
        cursorHideAudioManager = new ContentDownloader();
        for( var i = 0 ; i < addDownloaFileList.Length ; i++ )
        {
            var filePath = GetVoiceFilePath( addDownloaFileList[ i ] );

            // A path where EFOIBODDCCE holds and sound-bank files are found is handled with
            // GBMDCDNAMLN. Otherwise, a path where ODBCJBMOJPM holds is handled with OHOJBNAIPGC.
            if( DataStorage.EFOIBODDCCE( filePath ) && IsSoundBankFile( filePath ) )
            {
                downloadListAddOneAndOnCallBack( addDownloaFileList[ i ], onRemoved );
                DataStorage.GBMDCDNAMLN( filePath );
                isAdd = true;
            }
            else if( DataStorage.ODBCJBMOJPM( filePath ) )
            {
                downloadListAddOneAndOnCallBack( addDownloaFileList[ i ], onRemoved );
                DataStorage.OHOJBNAIPGC( filePath );
                isAdd = true;
            }
            else missing++;
        }
        while( isAdd && missing-- > 0 ) onRemoved();


        // When no key was found, none of the counting runs; the label is prefixed to the not-found
        // text and the caller gets false.
        if( !isAdd )
        {
            PopupManager.ShowPopupCommonConfirmMessage(
                voiceDeleteASKHeadText_,
                voiceLabel + voiceDeleteFailedText_,
                null,
                true );
            cursorHideAudioManager = null;
            OnComplete( false );
        }
    }
    
    private static void downloadListAddOneAndOnCallBack( string filePath , Action OnCallBack )
    {
        cursorHideAudioManager.EnsureCacheLoaded( () =>
        {
            var dic = cursorHideAudioManager.GetCachedEntries();
            // Copying the keys first lets entries be removed without changing the dictionary while
            // it is enumerated, which would throw.
            var keys = new string[ dic.Keys.Count ];
            dic.Keys.CopyTo( keys, 0 );
            for( var i = 0 ; i < keys.Length ; i++ )
            {
                // Matching is by substring, so any cached key containing the voice root plus this
                // key is dropped.
                if( keys[ i ].Contains( VoiceRootPath + filePath ) )
                {
                    dic.Remove( keys[ i ] );
                }
            }
            cursorHideAudioManager.SetEntries( dic );
            // The countdown is advanced from UploadCache's callbacks after the trimmed entries are
            // stored back.
            cursorHideAudioManager.UploadCache( null, OnCallBack, delegate( object result )
            {
                OnCallBack();
            } );
        } );
    }

    private static string GetVoiceFilePath( string voiceKey )
    {
        // The key is appended to the prefix from CPCAOICKGIA followed by the voice root folder.
        return NumberFormatter.CPCAOICKGIA() + VoiceRootPath + voiceKey;
    }

    private static bool IsSoundBankFile( string directoryPath )
    {
        // Returns on the first listed file whose extension is .acb, .acf or .awb; an empty listing
        // gives false.
        var files = new ArrayList();
        DataStorage.OIGFMJFAMCM( directoryPath, "*", ref files, true );
        for( var i = 0 ; i < files.Count ; i++ )
        {
            var extension = Path.GetExtension( files[ i ].ToString() );
            if( extension == ".acb" || extension == ".acf" || extension == ".awb" )
            {
                return true;
            }
        }
        return false;
    }
}
