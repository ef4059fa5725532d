/*
 * Coroutines load a card skill's battle effect, in its own-side or opponent variant, by packing a
 * handle and building a path, then waiting on the shared downloaded-asset loader.
 */
using UnityEngine;
using System;
using System.Collections;

public static partial class SpriteLoader {

	private static IEnumerator LoadCardSkillEffect( uint skillId, Action<ulong, UnityEngine.Object> onLoaded ) {
		ulong handle = 0;
		handle = ResourceHandle.PackHandle( 39u, 24u, skillId, 3, 2 );

		// The "000" format zero-pads to three digits: skill 7 gives "..._007", while skill 1234
		// stays "..._1234".
		string path = "battle_effect/ef_battle_cardskill_" + skillId.ToString("000");
		yield return CoroutineHost.StartCoroutine( LoadDownloadedAsset( path, handle, onLoaded ) );
	} // LoadCardSkillEffect
	private static IEnumerator LoadCardSkillOpponentEffect( uint skillId, Action<ulong, UnityEngine.Object> onLoaded ) {
		ulong handle = 0;
		// Differs from the own-side handle only in its second field.
		handle = ResourceHandle.PackHandle( 39u, 25u, skillId, 3, 2 );

		string path = "battle_effect/ef_battle_cardskill_op_" + skillId.ToString("000");
		yield return CoroutineHost.StartCoroutine( LoadDownloadedAsset( path, handle, onLoaded ) );
	} // LoadCardSkillOpponentEffect
} // SpriteLoader
