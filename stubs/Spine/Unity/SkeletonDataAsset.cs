// Stand-in for Spine.Unity.SkeletonDataAsset and its atlas assets: a skeleton's data with the material its atlas draws with.
using UnityEngine;

namespace Spine.Unity
{
    public class SkeletonDataAsset : ScriptableObject
    {
        public AtlasAssetBase[] atlasAssets;
        public SkeletonData skeletonData;

        public SkeletonData GetSkeletonData(bool quiet)
        {
            if (skeletonData == null && !quiet)
            {
                Debug.LogError("SkeletonDataAsset " + name + " has no skeleton data");
            }
            return skeletonData;
        }
    }

    public class AtlasAssetBase : ScriptableObject
    {
        public Material PrimaryMaterial { get; set; }
    }
}
