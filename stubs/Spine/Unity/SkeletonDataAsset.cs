// Stand-in for Spine.Unity.SkeletonDataAsset and its atlas assets: a skeleton's data (or its Spine JSON) with the material its atlas draws with.
using UnityEngine;

namespace Spine.Unity
{
    public class SkeletonDataAsset : ScriptableObject
    {
        public AtlasAssetBase[] atlasAssets;
        public SkeletonData skeletonData;
        public TextAsset skeletonJSON;

        /// <summary>A skeleton exported as Spine JSON, drawn from an atlas without a texture (its vertex colours).</summary>
        public static SkeletonDataAsset FromJson(TextAsset skeletonJSON)
        {
            var atlas = CreateInstance<AtlasAssetBase>();
            atlas.PrimaryMaterial = new Material(null);
            var asset = CreateInstance<SkeletonDataAsset>();
            asset.skeletonJSON = skeletonJSON;
            asset.atlasAssets = new[] { atlas };
            return asset;
        }

        public SkeletonData GetSkeletonData(bool quiet)
        {
            if (skeletonData == null && skeletonJSON != null)
            {
                try
                {
                    skeletonData = new SkeletonJson().ReadSkeletonData(skeletonJSON.text);
                }
                catch (System.Exception e) when (e is System.FormatException or System.NotSupportedException or System.Text.Json.JsonException or System.InvalidOperationException)
                {
                    Debug.LogError("SkeletonDataAsset " + name + ": " + e.Message);
                }
            }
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
