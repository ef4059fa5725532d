/// <summary>
/// Holds an SNS reward entry. LoadRawValue reads its claim status and its Twitter and LINE message
/// texts from the top level of the raw value.
/// </summary>
public class SnsRewardData : DataReader
{
    /// <summary>SNS報酬
    /// </summary>
    public enum ClaimStatus
    {
        /// <summary>何もない
        /// </summary>
        None,
        /// <summary>受け取っていない
        /// </summary>
        Yet,
        /// <summary>受け取っている
        /// </summary>
        Recieved
    }

    public SnsRewardData(object rawValue) : base(rawValue)
    {
    }

    /// <summary>LINEメッセージ
    /// </summary>
    public string LineText { get; private set; }

    /// <summary>SNSリワード種別
    /// </summary>
    public SnsRewardData.ClaimStatus ClaimStatusProperty { get; set; }

    /// <summary>Twitterメッセージ
    /// </summary>
    public string TwitterText { get; private set; }

    public override void LoadRawValue(object rawValue)
    {
        base.LoadRawValue(rawValue);
        // The uint is cast straight to ClaimStatus, so 0 is None, 1 is Yet and 2 is Recieved. Any
        // other number gives an unnamed enum value without an error.
        ClaimStatusProperty = (SnsRewardData.ClaimStatus)GetValue<uint>("sns_reward_type");
        TwitterText = GetValue<string>("twitter_text");
        LineText = GetValue<string>("line_text");
    }

    public SnsRewardData()
    {
    }
}
