/*
 * Scrolls the texture of the Image's material by rewriting the "_MainTex" offset every frame.
 * Start reads the material, sizes the tiling from the rect and texture sizes, then starts
 * scrolling through OnEnable. OnDisable and OnDestroy stop the coroutine and put the offset back
 * to zero. isPlay both prevents a second coroutine and ends the loop.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;


[RequireComponent( typeof( Image ) )]
public class UIUVTilingScroll : MonoBehaviour
{

// Editor から設定
    [SerializeField, Header( "--スクロール量 X" )]
    private float scrollSpeedX = -0.1f;
    [SerializeField, Header( "--スクロール量 Y" )]
    private float scrollSpeedY = -0.1f;

    private Material _material;
    private Vector2 _offset;
    private Coroutine _coroutine;
    private Vector2 _mainTilingScale;
    private bool isPlay;
    
// スクロール準備
    void Start()
    {
        Image tImage = GetComponent<Image>();
        if ( tImage == null ) { return; }
        
        _material = tImage.material;
        if ( _material == null ) { return; }
        
        isPlay = false;
        
        Texture tTexture = _material.GetTexture( "_MainTex" );
        Vector2 tRectSize = GetComponent<RectTransform>().sizeDelta;
        // Tiling is rect size over texture size, so a 512x256 rect with a 256x256 texture gets (2,
        // 1) and repeats twice across.
        this._mainTilingScale = new Vector2( tRectSize.x / tTexture.width, tRectSize.y / tTexture.height );
        _offset = new Vector2();
        
        // Unity calls OnEnable before Start, when _material is still null, so scrolling first
        // begins from this call.
        OnEnable();
    }

// スクロール開始
    void OnEnable()
    {
        // 再生中なら何もしない
        if ( _material == null || isPlay ) { return; }

        // Set before starting so a repeated OnEnable cannot start a second coroutine.
        isPlay = true;
        _coroutine = StartCoroutine( _Scroll() );
    }

// スクロール停止
    void OnDisable()
    {
        // Cleared even when there is no material, so a later OnEnable can start again.
        isPlay = false;
        if ( _material == null ) { return; }

        if ( _coroutine != null ) { StopCoroutine( _coroutine ); }
        _EndTiledScroll();
    }

// スクロール停止
    void OnDestroy()
    {
        isPlay = false;
        if ( _material == null ) { return; }
        
        if ( _coroutine != null ) { StopCoroutine( _coroutine ); }
        _EndMainScroll();
    }

    // スクロール(使用しているMaterialによって、処理を変更してください)
    IEnumerator _Scroll()
    {
        _StartTiledScroll();
        
        while ( isPlay )
        {
            // 並進、オフセットを設定、1との剰余をとって継続。
            float scrollX = Mathf.Repeat( Time.time * scrollSpeedX, 1 );
            // Mathf.Repeat wraps into [0, 1). For example, at time 12.5 with speed -0.1, -1.25
            // becomes 0.75.
            float scrollY = Mathf.Repeat( Time.time * scrollSpeedY, 1 );
            _offset.Set( scrollX, scrollY );
            
            _material.SetTextureOffset( "_MainTex", _offset );
            
            yield return null;
        }
    }
    


    // 以降、materialの設定。
    
    void _StartTiledScroll()
    {
        // Resets the offset so each run starts from an unshifted texture.
        _material.SetTextureScale( "_MainTex", _mainTilingScale );
        _material.SetTextureOffset( "_MainTex", Vector2.zero );
    }

    void _EndTiledScroll()
    {
        _material.SetTextureScale( "_MainTex", _mainTilingScale );
        _material.SetTextureOffset( "_MainTex", Vector2.zero );
    }

    void _EndMainScroll()
    {
        _material.SetTextureScale( "_MainTex", _mainTilingScale );
        _material.SetTextureOffset( "_MainTex", Vector2.zero );
    }
}
