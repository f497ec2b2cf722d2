/*
 * Declares a single onEnableScript callback for implementing scripts.
 */
using UnityEngine;

public interface IMonoEnable 
{
	void onEnableScript();
}
