/*
 * Declares life changes: add, subtract, and multiply or divide by factor.
 */
using UnityEngine;

namespace Interfaces{
	public interface IHitInterface
	{
		void addLife();
		void subLife();
		void multiLife(int factor);
		void divLife(int factor);
	}
}
