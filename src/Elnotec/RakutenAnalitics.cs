/*
 * Declares publish-stage and build-environment enums; shared names differ in value, so InReview is
 * 1 versus 3.
 */
namespace Elnotec
{
    public enum PublishStage
    {
        InReview = 1,
        Release,
    }

    public enum BuildEnvironment
    {
        Develop = 0,
        Staging,
        Release,
        InReview,
        StressTest = 99,
        /// <summary>
        /// Follows StressTest's 99, so Dev_Stg is 100 and Dev_Stg2 is 101.
        /// </summary>
        Dev_Stg,
        Dev_Stg2,
        Check_Script = 200,
        Check_Kassen = 202,
    }
}
