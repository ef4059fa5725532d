using UnityEngine;

// ロビーのカメラ (the town back camera whose picture the heal cut-in copies)
public class BattleLobbyCameraManager : SingletonMonoBehaviour<BattleLobbyCameraManager>
{
	public UtilRenderTextureCopyCamera TownBackRenderCamera;
}
