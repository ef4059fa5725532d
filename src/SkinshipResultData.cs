/*
 * Reads a skinship result response from the nested "skinshipResult" object. The evolution flag,
 * script and user card are read unconditionally. The bonus ID list, new story names and bottle
 * type are read only when their keys are present. Null list entries are skipped, and a missing key
 * leaves the matching property as it was, which is null or zero on a fresh instance.
 */
using System.Collections.Generic;

public class SkinshipResultData : DataReader
{
    public SkinshipResultData()
    {
    }

    public override void LoadRawValue(object rawValue)
    {
        base.LoadRawValue(rawValue);
        DataReader skinshipResult = new DataReader(GetValue<object>("skinshipResult"));
        EvolutionFlg = skinshipResult.GetValue<int>("evolutionFlg");
        if (skinshipResult.HasDataKey("getPersonalBonusIDs"))
        {
            // When the key exists but holds null, this stays an empty list, unlike the null left
            // when the key is absent.
            PersonalBonusIds = new System.Collections.Generic.List<uint>();
            System.Collections.Generic.List<object> bonusIds = skinshipResult.GetValue<System.Collections.Generic.List<object>>("getPersonalBonusIDs");
            if (bonusIds != null)
            {
                for (int i = 0; i < bonusIds.Count; i++)
                {
                    if (bonusIds[i] != null)
                    {
                        // Each entry is parsed from its string form, so a number 7 or the text "7"
                        // both give 7u. An entry outside uint range or not an integer makes
                        // uint.Parse throw and stops the load.
                        PersonalBonusIds.Add(uint.Parse(bonusIds[i].ToString()));
                    }
                }
            }
        }
        if (skinshipResult.HasDataKey("newStoryNames"))
        {
            // This follows the bonus ID pattern: a null value gives an empty list, null entries
            // are skipped, and every other entry is stored as its ToString text.
            NewStoryNames = new System.Collections.Generic.List<string>();
            System.Collections.Generic.List<object> storyNames = skinshipResult.GetValue<System.Collections.Generic.List<object>>("newStoryNames");
            if (storyNames != null)
            {
                for (int j = 0; j < storyNames.Count; j++)
                {
                    if (storyNames[j] != null)
                    {
                        NewStoryNames.Add(storyNames[j].ToString());
                    }
                }
            }
        }
        Script = skinshipResult.GetValue<string>("script");
        UserCardData = new CardData4(skinshipResult.GetValue<object>("userCardData"));
        // Without this key BottleType is not assigned, so on a reloaded instance it keeps its
        // earlier value.
        if (skinshipResult.HasDataKey("bottleType"))
        {
            BottleType = skinshipResult.GetValue<int>("bottleType");
        }
    }

    public System.Collections.Generic.List<uint> PersonalBonusIds { get; private set; }

    /// <summary>進化フラグ:1(進化)
    /// <br />
    ///     進化フラグ:2(進化解放)
    /// <br />
    ///     進化フラグ:0(変化なし)
    /// </summary>
    public int EvolutionFlg { get; private set; }

    public string Script { get; private set; }

    public int BottleType { get; private set; }

    public SkinshipResultData(object rawValue) : base(rawValue)
    {
    }

    public System.Collections.Generic.List<string> NewStoryNames { get; private set; }

    /// <summary>ユーザーカードデータ
    /// </summary>
    public CardData4 UserCardData { get; private set; }
}
