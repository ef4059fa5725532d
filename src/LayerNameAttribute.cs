using UnityEngine;

//----------------------------------------------------
internal class LayerNameAttribute : PropertyAttribute {
}
