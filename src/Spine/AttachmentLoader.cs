/*
 * Factory contract for Spine attachments. Each method builds one attachment kind for a skin and a
 * name; only bounding boxes take no path.
 */
namespace Spine {
	public interface AttachmentLoader {
		RegionAttachment NewRegionAttachment (Skin skin, string name, string path);

		MeshAttachment NewMeshAttachment (Skin skin, string name, string path);

		SkinnedMeshAttachment NewSkinnedMeshAttachment (Skin skin, string name, string path);

		BoundingBoxAttachment NewBoundingBoxAttachment (Skin skin, string name);
	}
}
