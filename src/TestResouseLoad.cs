/*
 * Runs a Unity debug screen whose buttons load an effect prefab through ResourceManager,
 * instantiate it, destroy it, release its handle, print a resource count and manage a log
 * callback. LoadEffect builds a packed key and an "effect/" path. LoadFormStreamingAsset then
 * picks the path and directory by ResourceManager.loadType, checks that the file exists, loads it
 * with LoadFormWWW and passes key, handle and asset back. pObj and resObj carry the spawned object
 * and its handle from Create Effect to Delete Effect.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class TestResouseLoad : MonoBehaviour
{
    /// <summary>
    /// LOBoxCount appends to this with no separator; the text field at the end of OnGUI shows it
    /// joined with the stack traces.
    /// </summary>
    string logText = string.Empty;
    string stackTraceText = string.Empty;

    GameObject pObj;
    ResourceHandle resObj;

	void Awake()
	{
        pObj = null;
        resObj = null;
	}

    void OnGUI()
    {   
		if( GUI.Button( new Rect( 0, 150, 150, 100 ), "Create Effect" ) )
		{
			// The lambda runs only when loading finishes, possibly frames later, so pObj and
			// resObj are not set yet when this click returns.
			StartCoroutine( LoadEffect( "ef_020000001_01", ( key, resource, prefab ) => 
            {
                Debug.Log( "ukey : " + key );
                resObj = resource;
                pObj = Instantiate( prefab );
            } ) );
		}

		if( GUI.Button( new Rect( 150, 150, 150, 100 ), "Delete Effect" ) )
		{
			Destroy( pObj );
			pObj = null;
			// The check covers a Delete before any load has completed, or a second Delete in a
			// row.
			if( resObj != null )
            {
                Debug.Log( "effuKey : " + resObj.PackedHandle );
                Debug.Log( "effectResouse : " + resObj );
                ResourceManager.Release( resObj, false );
                resObj = null;
			}
		}

		if( GUI.Button( new Rect( 300, 150, 150, 100 ), "read count" ) )
		{
            Debug.Log( "resource read count" + ResourceManager.GetCount() );
		}

		if( GUI.Button( new Rect( 0, 250, 150, 100 ), "Log Register" ) )
		{
			AppEnvironment.AddLogCallback( LOBoxCount );
		}

		if( GUI.Button( new Rect( 150, 250, 150, 100 ), "LoG" ) )
		{
            Debug.Log( "Log" );
		}

		if( GUI.Button( new Rect( 300, 250, 150, 100 ), "Log Delete" ) )
		{
			AppEnvironment.RemoveLogCallback( LOBoxCount );
		}

        GUI.TextField( new Rect( 0, 350, 450, 500 ), logText + "  " + stackTraceText );
    }

    IEnumerator LoadFormStreamingAsset( string filePath, uint tempKey, Action<ulong, ResourceHandle, UnityEngine.Object> callBack )
    {
        string loadPath = filePath;
        string dirPath = string.Empty;

        // For the enum's zero value, "effect/x" becomes "download/effect/x" with an empty
        // directory. Downloaded keeps the bare path and takes its directory from NumberFormatter.
        if( ResourceManager.loadType == default( ResourceManager.LoadType ) )
        {
            loadPath = "download/" + filePath;
        }
        else if( ResourceManager.loadType == ResourceManager.LoadType.Downloaded )
        {
            dirPath = NumberFormatter.CPCAOICKGIA();
        }
        else if( ResourceManager.loadType == ResourceManager.LoadType.InternalData )
        {
            dirPath = AppEnvironment.DataPath;
            loadPath = "download/" + filePath;
        }

        Debug.Log( "filePath [ " + loadPath );
        Debug.Log( "dirPath [ " + dirPath );

  		if( ResourceManager.IsFileExists( loadPath, tempKey, dirPath ) )
		{
            yield return StartCoroutine( ResourceManager.LoadFormWWW( loadPath, tempKey, dirPath,
              ( resource ) =>
              {
                  if( callBack != null )
                  {
                      // In these modes, object 0 is the asset itself. Otherwise it is an
                      // AssetBundle, and the asset is looked up by file name, so
                      // "effect/ef_020000001_01" becomes "ef_020000001_01".
                      if( ResourceManager.loadType == default( ResourceManager.LoadType ) || ResourceManager.loadType == ResourceManager.LoadType.InternalData )
                      {
                          callBack( tempKey, resource, (UnityEngine.Object)resource.GetObject( 0 ) );
                      }
                      else
                      {
                          AssetBundle bundle = resource.GetObject( 0 ) as AssetBundle;
                          callBack( tempKey, resource, bundle.LoadAsset( Path.GetFileName( filePath ) ) );
                      }
                  }
              } ) );
        }
        else
		{
            Debug.Log( "no file" );            
            if( callBack != null )
            {
                // A missing file reports key 0 with a null handle and a null asset.
                callBack( 0, null, null );
            }
		}
    }

    //エフェクト読み込み--------------------------------------
    public IEnumerator LoadEffect( string effectKey, Action<ulong, ResourceHandle, GameObject> callBack )
    {

        uint InternalID = 1;
        // InternalID is fixed at 1, so every effect loaded here gets the same key.
        uint ukey = (uint)ResourceHandle.PackHandle( 17, 0, InternalID, 3, 2 );
        Debug.Log( "ukey : " + ukey );

        effectKey = "effect/" + effectKey;
        // The "as" cast turns any asset that is not a GameObject into null.
        yield return StartCoroutine( LoadFormStreamingAsset( effectKey, ukey, ( key, resource, asset ) => { callBack( key, resource, asset as GameObject ); } ) );
	}

    private void LOBoxCount(string str, string stack, LogType type)
    {
        logText += str;
        stackTraceText += stack;
    }
}
