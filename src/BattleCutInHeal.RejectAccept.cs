/*
 * Handles the two outcomes of a heal cut-in. Reject cancels the heal, hides the character backdrop
 * and ends the cut-in. Accept captures the character into a render texture, swaps the live model
 * for it, moves and eases it, then hides it.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// 回復カットインの操作
/// </summary>
public partial class BattleCutInHeal : BattleCutInBase
{
    public IEnumerator Reject()
    {
        RejectHeal();
        yield return StartCoroutine(CharaBackHide());
        End();
    }
    public IEnumerator Accept()
    {
        RenderTexture renderTex = null;

        RenderTextureCreate.CreateRenderTexture(
            m_Chara.gameObject, (rt, obj, spr) => {
                if (rt == null) {
                    return;
                }
                renderTex = rt;
            }
        );

        // Polls once per frame until the callback supplies a non-null texture.
        while (renderTex == null)
        {
            yield return null;
        }

        // Hidden only once the texture exists, so the captured image replaces the model.
        m_Chara.Hide();

        // Not yielded, so the group move runs alongside the ease below.
        StartCoroutine(
            Move(
                m_CharaParentGroup.gameObject,
                new Vector3(1202f, 1813f, 1537f),
                new Vector3(550f, 685f, 1774f),
                1216f
            )
        );

        yield return StartCoroutine(
            UtilBattle.ChangeValue(
                1119f, 
                1801f, 
                1098f, 
                (num) => 
                {
                    SetEaseExpo(m_CharaRenderTexObject, num, "bottom");
                }
            )
        );

        // Runs only after the ease coroutine finishes.
        HideCharaRenderTex(renderTex);
    }
}
