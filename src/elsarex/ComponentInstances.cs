/*
 * Holds a single eagerly created instance that exposes settable references to scene components.
 * Nothing here fills them, so readers such as AccelerometerControls and BriefingScreenInput get
 * null until something assigns them.
 */
using UnityEngine;
using GPInterface;

namespace elsarex{
	public class ComponentInstances {

		private static readonly ComponentInstances _instance = new ComponentInstances();
	
	
		private ComponentInstances() {
	
		}
	
		public static ComponentInstances Instance {
			get {
				return _instance;
			}
		}
	
		public MobileDeviceInput MDeviceInput {
			get;
			set;
		}
	
		public title.TileScreenInput TitleInput {
			get;
			set;
		}
	
		public WelcomeScreen WelcomInput {
			get;
			set;
		}
	
		public Transform SceneParent {
			get;
			set;
		}
	
		public Player Player {
			get;
			set;
		}
	
		public string LevelLoaded {
			get;
			set;
		}

	
	}
	
}
