/*
 * Switches a group of UI images, and optional texts, between an on look and an off look. ImageSet
 * picks the OnImage or OffImage array, and SetImages applies each entry's sprite. For entries that
 * have a text, it also applies a localized menu string and a text color.
 */
using UnityEngine;
using UnityEngine.UI;

/*
  Title  :   [UtilImageOnOff]
  Memo   :   画面の状態にあったイメージに変更する
*/
public class UtilImageOnOff : MonoBehaviour
{
    //オンの時に変更するイメージ郡
    [SerializeField]
    private stImageSet[] OnImage;

    //オフの時に変更するイメージ郡
    [SerializeField]
    private stImageSet[] OffImage;

    /// <summary>
    /// オンの時はOnImageで
    /// オフの時はOffImageで画像切り替え
    /// </summary>
    /// <param name="a_bIsOn">オンオフを指定</param>
    public void ImageSet(bool a_bIsOn)
    {
        if (a_bIsOn)
        {
            SetImages(OnImage);
        }
        else
        {
            SetImages(OffImage);
        }
    }

    private void SetImages(stImageSet[] iImgSet)
    {
        for (int i = 0; i < iImgSet.Length; i++)
        {
            iImgSet[i].m_TargetImg.sprite = iImgSet[i].m_RegistSpr;

            // Entries with no text component only change their sprite; otherwise the string comes
            // from TextLocalizer by m_RegistTxtKey under HelpTextKind.Menu.
            if(iImgSet[i].m_RegistTxt != null){
                iImgSet[i].m_RegistTxt.TextComponent.text = TextLocalizer.GetText(HelpTextKind.Menu, iImgSet[i].m_RegistTxtKey, string.Empty);
                iImgSet[i].m_RegistTxt.TextComponent.color = iImgSet[i].m_RegistCLTxt;
            }
        }
    }

    [System.Serializable]
    public class stImageSet
    {
        public Image m_TargetImg;       //変更するイメージ
        public Sprite m_RegistSpr;      //登録するイメージ
        public DownLoadTextGUI m_RegistTxt;             //登録するテキスト
        public string m_RegistTxtKey;   //登録する文字列
        public Color32 m_RegistCLTxt;      //登録する文字色
    }
}
