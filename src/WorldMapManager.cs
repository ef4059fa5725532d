using UnityEngine;

// ワールドマップ (the world map root; the heal cut-in turns it)
public class WorldMapManager : SingletonMonoBehaviour<WorldMapManager>
{
}
