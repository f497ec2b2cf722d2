/*
 * Declares a tap callback and an enabledMono query for title selection.
 */
using UnityEngine;

namespace title
{
	public interface  ISelectTitle 
	{
		void onSceneTaped();
		bool enabledMono();
	}
}
