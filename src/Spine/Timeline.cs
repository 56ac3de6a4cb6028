/*
 * Applies changes to a skeleton between lastTime and time, given an events list and an alpha
 * weight.
 */
using System.Collections.Generic;

namespace Spine {
	public interface Timeline {
		void Apply (Skeleton skeleton, float lastTime, float time, List<Event> events, float alpha);
	}
}
