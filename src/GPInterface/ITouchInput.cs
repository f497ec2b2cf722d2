/*
 * Declares touch callbacks that carry a finger ID, mouse callbacks without one, and breakIt, for
 * input handlers.
 */
using UnityEngine;


namespace GPInterface
{
	public interface ITouchInput
	{
		bool touchBegan(Vector3 touchPosition, int fingerID);
		bool touchMove(Vector3 touchPosition, int fingerID);
		bool touchEnd(Vector3 touchPosition, int fingerID);

		bool mouseDown(Vector3 touchPosition);
		bool mouseMove(Vector3 touchPosition);
		bool mouseUp(Vector3 touchPosition);

		void breakIt();
	}
}
