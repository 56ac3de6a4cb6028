/*
 * Spine texture hooks: Load receives an AtlasPage and a path, and Unload receives a texture
 * object. The enums name atlas pixel formats, texture filters and wrap modes.
 */
namespace Spine
{
	public interface TextureLoader
	{
		void Load (AtlasPage page, string path);
		void Unload (object texture);
	}

	public enum Format
	{
		Alpha,
		Intensity,
		LuminanceAlpha,
		RGB565,
		RGBA4444,
		RGB888,
		RGBA8888
	}

	public enum TextureFilter
	{
		Nearest,
		Linear,
		MipMap,
		MipMapNearestNearest,
		MipMapLinearNearest,
		MipMapNearestLinear,
		MipMapLinearLinear
	}

	public enum TextureWrap
	{
		MirroredRepeat,
		ClampToEdge,
		Repeat
	}
}
