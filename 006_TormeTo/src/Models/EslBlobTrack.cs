namespace TormeTo.MongoModels
{
    /// <summary>
    /// A document of the "esl_blob_track" collection: one reading (Serial, BranchID, Datetime)
    /// with its ESLTagDwell array of tag dwells; only the aggregation pipeline reads its fields.
    /// </summary>
    public class EslBlobTrack
    {
    }
}
