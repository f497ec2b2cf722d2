/*
 * An empty subclass of application.SceneHandler that TutorialSceneHandler1 builds on.
 */
using UnityEngine;
using elsarex;
using syvefen;

namespace tutorial{
	public class TutorialSceneHandler : application.SceneHandler{

	}
}
