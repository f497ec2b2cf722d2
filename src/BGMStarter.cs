/*
 * Holds up to three background-music clip names and passes them to the BGM_Handling on the object
 * tagged bgmer.
 */
using UnityEngine;

public class BGMStarter : MonoBehaviour
{
		private BGM_Handling bh;
		public string bgm1;
		public bool autoplay1 = false;
		public string bgm2;
		public bool autoplay2 = false;
		public string bgm3;
		public bool autoplay3 = false;

		/// <summary>
		/// Each set autoplay flag calls setNewClip, in order 1 to 3.
		/// </summary>
		void Start() {
				bh = GameObject.FindGameObjectWithTag ("bgmer").GetComponent<BGM_Handling> ();
				if(autoplay1)
					StartBGM1();
				if(autoplay2)
					StartBGM2();
				if(autoplay3)
					StartBGM3();
		}
		
		public void StartBGM1 ()
		{
			bh.setNewClip(bgm1);	
		}
		public void StartBGM2 ()
		{
				bh.setNewClip(bgm2);	
		}
		public void StartBGM3 ()
		{
				bh.setNewClip(bgm3);	
		}
}
