namespace IZ.Core.Data
{
    /// <summary>
    /// How loaded models are watched for changes: Full keeps their loaded values so a save or a
    /// rollback knows what changed; IdentityResolution and None hand back the stored models only.
    /// </summary>
    public enum DataModelTracking
    {
        Full,
        IdentityResolution,
        None
    }
}
