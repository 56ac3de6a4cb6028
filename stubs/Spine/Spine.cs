// Stand-in for the Spine runtime and its Unity components: empty shells of the types the scripts
// name, and the two components with only what SpineAnimationLibrary uses.
using UnityEngine;

namespace Spine
{
    public class Skeleton
    {
    }

    public class Skin
    {
    }

    public class Event
    {
    }

    public class AtlasPage
    {
    }

    public class RegionAttachment
    {
    }

    public class MeshAttachment
    {
    }

    public class SkinnedMeshAttachment
    {
    }

    public class BoundingBoxAttachment
    {
    }
}

public class SkeletonRenderer : MonoBehaviour
{
}

public class SkeletonAnimation : SkeletonRenderer
{
    public string AnimationName;
    public bool loop;
}
