/*
 * Applies a chosen sorting layer name and order to every Renderer on this GameObject. Each
 * property stores its field and then copies it onto all Renderers from GetComponents. Awake and
 * OnValidate assign the fields back through the properties, which pushes them onto the renderers
 * at load and after inspector edits.
 */
using UnityEngine;

/// <summary>
/// ソートテストクラス
/// </summary>

//----------------------------------------------------
[RequireComponent(typeof(Renderer))]
[ExecuteInEditMode]
public class SortingLayer : MonoBehaviour{

[SerializeField]
 int  orderInLayer  ;

Renderer _renderer ;
 
 //----------------------------------------------------
 [LayerName]
 [SerializeField] string layerName = "Default" ; // レイヤー名

//----------------------------------------------------
 void Awake (){
    LayerName = layerName ;
    OrderInLayer = orderInLayer ;
 }

 //----------------------------------------------------
 void OnValidate () {
        LayerName = layerName ;
        OrderInLayer = orderInLayer ;
}

 //----------------------------------------------------
 public string LayerName
 {
  get { return layerName ; }
  set {
        layerName = value ;
        // Every Renderer component on the object is updated, so an object carrying several
        // renderers keeps them all on one layer.
        foreach(Renderer rd in GetComponents<Renderer>() ) {
                rd.sortingLayerName = layerName;
        }
  }
 }

 //----------------------------------------------------
 public int OrderInLayer
 {
  get { return orderInLayer ; }
  set {
        orderInLayer = value ;
        foreach(Renderer rd in GetComponents<Renderer>() ) {
                rd.sortingOrder = orderInLayer;
        }
  }
 }

//----------------------------------------------------
} // class SortingLayer 

//----------------------------------------------------
// End of file
