/*
 * Spine attachment kinds 0 to 3: region, boundingbox, mesh, skinnedmesh.
 */
namespace Spine {
	public enum AttachmentType {
		region, boundingbox, mesh, skinnedmesh
	}
}
