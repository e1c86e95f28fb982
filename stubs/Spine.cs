// Stand-in for the Spine runtime (Spine.Unity): the skeleton data asset, and the animator that takes
// up the asset set in skeletonDataAsset when it is initialized. It draws nothing.
using UnityEngine;

namespace Spine.Unity {
	public class SkeletonDataAsset : Object { }

	public class SkeletonAnimator : MonoBehaviour {
		public SkeletonDataAsset skeletonDataAsset;
		/// <summary>The asset in use since the last Initialize.</summary>
		public SkeletonDataAsset skeleton;

		public void Initialize (bool overwrite) => skeleton = skeletonDataAsset;
	}
}
