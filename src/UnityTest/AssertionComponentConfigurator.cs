/*
 * Exposes an AssertionComponent and write-only settings for when its checks start and repeat, by
 * time or by frame updates.
 */
namespace UnityTest
{
	public interface AssertionComponentConfigurator
	{
		AssertionComponent Component { get; }
		bool TimeCheckRepeat { set; }
		float TimeCheckRepeatFrequency { set; }
		float TimeCheckStartAfter { set; }
		bool UpdateCheckRepeat { set; }
		int UpdateCheckRepeatFrequency { set; }
		int UpdateCheckStartOnFrame { set; }
	}
}
