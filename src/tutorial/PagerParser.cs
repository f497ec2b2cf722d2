/*
 * Renders colour-tagged text as a row of sprite letters on a message box and can fade them in and
 * out. getGraphicalMessage splits the text on ';', reads each segment's tag and maps its
 * characters to sprites from the green, red, blue or symbol arrays. syncListToRender destroys the
 * previous objects and builds new letter and whitespace objects under msgContainer, padding with
 * blank cells to centre the text in eight cells. While blink is set, Update swings every object's
 * alpha between 0 and 1. It stops at zero once blinkStop is set.
 */
using UnityEngine;
using System.Collections.Generic;

namespace tutorial{
	public class PagerParser : MonoBehaviour{
	
	/// <summary>
	/// INVALID is only the starting value; a segment with no colour tag ends parsing instead of
	/// selecting it.
	/// </summary>
	private enum Modifier{GREEN, RED, BlUE, SYMBOL  , INVALID};
	
	private const string gTag = "g:";
	private const string rTag = "r:";
	private const string bTag = "b:";
	private const string sTag = "s:";
	/// <summary>
	/// hTag selects no colour; it is simply stripped from whatever segment contains it.
	/// </summary>
	private const string hTag = "h:";
	
	private const char delimiter = ';';
	
	public GameObject msgContainer;
	public GameObject defaultLetter;
	
	public Sprite[] green;
	public Sprite[] red;
	public Sprite[] blue;
	public Sprite[] symbols;
	public Sprite blank;
	public GameObject whitespace;
	
	public List<GameObject> letterRender;
	public List<GameObject> letterIndexPos;

	
	/// <summary>
	/// DO NOT SET THIES FLAGS
	/// </summary>
	public bool blink;
	public bool blinkStop;
	
	
	//in Order from right to left with respect to the messagebox
	//128x22
	public GameObject[] placeHolder;
	public Vector3[] placeHolderPos;

	public float textSpeed = 1;
	public float inFade = 3;
	
	public float blinkFactor = 3;
	
	public Animator alarm;
	
	
	
	void Start() {
	
			syncListToRender(getGraphicalMessage(gTag + hTag + "TUNING" + delimiter));
			alarm.SetTrigger(Animator.StringToHash("new_msg"));
		
	}
	
	public void setMessage(string msg){
		//reset flags
		this.blink = false;
		this.blinkStop = false;
	
		syncListToRender(getGraphicalMessage(msg));
		this.inFade = 3;
	
	
		// Empty text and "__" still redraw the pager, but skip the new_msg alarm trigger.
		if (!string.IsNullOrEmpty(msg) && msg != "__")
			alarm.SetTrigger (Animator.StringToHash ("new_msg"));
			
	}
	
	public List<Sprite> getGraphicalMessage(string fullMessage){
		
		List<Sprite> msg = new List<Sprite>();
			
		// A trailing delimiter yields a final empty segment. For example, "g:HI;" splits into
		// "g:HI" and "", and the empty one ends the loop.
		string[] singleMsg = fullMessage.Split(delimiter);
		
		Modifier mod = Modifier.INVALID;
		
		foreach(string s in singleMsg){
			string msgOfCertainColor;
			// Tags are tested with Contains in green, red, blue, symbol order, so the first tag
			// found anywhere in a segment wins, and only that tag is removed.
			if(s.Contains(gTag)){
				mod = Modifier.GREEN;
				msgOfCertainColor = s.Replace(gTag, string.Empty);
			}else if(s.Contains(rTag)){
				mod = Modifier.RED;
				msgOfCertainColor = s.Replace(rTag, string.Empty);
			}else if(s.Contains(bTag)){
				mod = Modifier.BlUE;
				msgOfCertainColor = s.Replace(bTag, string.Empty);
			}else if(s.Contains(sTag)){
				mod = Modifier.SYMBOL;
				msgOfCertainColor = s.Replace(sTag, string.Empty);
			}else{
				// A segment with no colour tag stops parsing; the sprites gathered so far are
				// returned and later segments are dropped.
				return msg;
			}
			
			if(msgOfCertainColor.Contains(hTag))
				msgOfCertainColor = msgOfCertainColor.Replace(hTag, string.Empty);
			
			
			
			switch(mod){
				case Modifier.GREEN:
					msg.AddRange(getLettersOfType(this.green, msgOfCertainColor));
				break;
				
				case Modifier.RED:
					msg.AddRange(getLettersOfType(this.red, msgOfCertainColor));
				break;
				
				case Modifier.BlUE:
					msg.AddRange(getLettersOfType(this.blue, msgOfCertainColor));
				break;
				
				case Modifier.SYMBOL:
					msg.AddRange(getSymbols(this.symbols, msgOfCertainColor));
				break;
				
				case Modifier.INVALID:
				break;
			}
			
			
		}
		
		

		return msg;
	}
	
	
	/// <summary>
	/// A-Z map to indices 0-25. '"', '!' and '%' map to 26-28 through charToIndex, and digits
	/// follow at 29-38. Each colour array therefore needs 39 sprites. Any other character,
	/// including lowercase letters and spaces, gets index -1, and indexing with it throws.
	/// </summary>
	private List<Sprite> getLettersOfType(Sprite[] types, string message){
		
		List<Sprite> letters = new List<Sprite>();
		
		foreach(char c in message){
			
			int ic = (int) c;
			
			if(ic >= (int)'A' && ic <= (int)'Z')
				letters.Add(types[ic - (int)'A']);
			else if(ic >= (int)'0' && ic <= (int)'9')
				letters.Add(types[ic - (int)'0' + (int)('Z'+1-(int)'A') + 3]);
			else if(c == '_')
				letters.Add(blank);
			else
				letters.Add(types[charToIndex(c)]);
			
		}
		
		return letters;
		
	}
	
	
	/// <summary>
	/// '+', '-', '*' and '/' map to symbols 0-3 and '_' maps to the blank sprite; any other
	/// character is skipped without output.
	/// </summary>
	private List<Sprite> getSymbols(Sprite[] types, string message){
		
		List<Sprite> letters = new List<Sprite>();
		
		foreach(char c in message){
			switch(c){
				case '+':
					letters.Add(types[0]);
				break;
				case '-':
					letters.Add(types[1]);
				break;
				case '*':
					letters.Add(types[2]);
				break;
				case '/':
					letters.Add(types[3]);
				break;
				case '_':
					letters.Add(blank);
				break;
			}
		}
		
		return letters;
		
	}
	
	
	
	private int charToIndex(char c){
		switch(c){
			case '"': return 26;
			case '!': return 27;
			case '%': return 28;
		}
		return -1;
	}
	
	
	
	
	
	
	/// <summary>
	/// blanks = 8 - letter count; at more than 8 letters it turns negative and the blank loops do
	/// not run. Each cell is 0.75 wide. With 4 letters, blanks are placed at -1.48 and -0.73,
	/// letters at 0.02 to 2.27, and trailing blanks at 3.02 and 3.77.
	/// </summary>
	private void syncListToRender(List<Sprite> letters){
		
		int lettersCount = letters.Count;
		int blanks = 8 - lettersCount;
		
		Vector3 last = new Vector3(-1.48f, -0.045f, 0f);
			
		//wipe out old letters
		foreach(GameObject letter in letterRender){
				// Destroy takes effect at frame end, so the list is cleared at once to track only
				// the new objects.
				Destroy(letter);
		}
		letterRender.Clear();
		//end wipe out old letters
		
			
		
		
		if(lettersCount % 2 == 0){
			//even
			//move somewhere rigth to add space at the end
			int blanksLeft = blanks/2;
			for(int i = 0; i < blanksLeft; i++, last += new Vector3(1.5f/2f,0f,0f)){
					//already moved to right
					addBlank(last);
			}
		}else{
			//odd
			//move somewhere rigth to add space at the end
			int blanksLeft = blanks/2;
			// An odd count cannot split the blanks evenly, so blanks/2 cells go on each side.
			// Three narrow gaps, each 0.125 apart, plus a 0.625 step fill the extra space, so the
			// first cell starts at -1.095.
			last = new Vector3(-2.095f, -0.045f, 0f);
			
			if(blanks > 0){
				for(int i = 0; i < 3; i++, last += new Vector3(0.125f,0f,0f)){
					addGap(last);
					
					if(i == 2){
						last += new Vector3(0.625f,0f,0f);
					}
				}
			}else{
				last += new Vector3(0.625f,0f,0f);
			}
			for(int i = 0; i < blanksLeft; i++, last += new Vector3(1.5f/2f,0f,0f)){
					//already moved to right
					addBlank(last);
			}
		}
		
		
		
		
		
		// Each letter gets a whitespace object 0.375 to its right; both go into letterRender so
		// the next sync removes them.
		for(int i = 0; i < letters.Count; i++, last += new Vector3(1.5f/2f,0f,0f)){
			//space at left
			GameObject newLetter = GameObject.Instantiate(this.defaultLetter) as GameObject;
			newLetter.transform.parent = msgContainer.transform;
			newLetter.transform.localPosition = last;
			letterRender.Add(newLetter);
			
			newLetter.GetComponentInChildren<SpriteRenderer>().sprite = letters[i];
			
			
			//for each letter
			GameObject newWhitespace = GameObject.Instantiate(this.whitespace) as GameObject;
			newWhitespace.transform.parent = msgContainer.transform;
			newWhitespace.transform.localPosition = last + new Vector3(1.5f/4f,0f,0f);
			letterRender.Add(newWhitespace);
			
		}
			
		
		
		if(lettersCount % 2 == 0){
			//even
			//move somewhere rigth to add space at the end
			int blanksLeft = blanks/2;
			for(int i = 0; i < blanksLeft; i++, last += new Vector3(1.5f/2f,0f,0f)){
					//already moved to right
					addBlank(last);
			}
		}else{
			//odd
			//move somewhere rigth to add space at the end
			int blanksLeft = blanks/2;
			for(int i = 0; i < blanksLeft; i++, last += new Vector3(1.5f/2f,0f,0f)){
					//already moved to right
					addBlank(last);
			}
			// Steps back the 0.625 added on the left so the three trailing gaps mirror the leading
			// ones.
			last -= new Vector3(0.625f,0f,0f);
			for(int i = 0; i < 3; i++, last += new Vector3(0.125f,0f,0f)){
				
					addGap(last);
			}
		}
		
		
	}
	
	
	/// <summary>
	/// Builds a blank cell laid out exactly like a letter, with a blank sprite plus its whitespace,
	/// so padding and text share one grid.
	/// </summary>
	private void addBlank(Vector3 last){
			//position the blanks
			GameObject blank = GameObject.Instantiate(defaultLetter) as GameObject;
			
			blank.transform.parent = msgContainer.transform;
			blank.transform.localPosition = last;
			
			blank.GetComponentInChildren<SpriteRenderer>().sprite = this.blank;
			letterRender.Add(blank);
		
			GameObject newWhitespace = GameObject.Instantiate(this.whitespace) as GameObject;
			newWhitespace.transform.parent = msgContainer.transform;
			newWhitespace.transform.localPosition = last + new Vector3(1.5f/4f,0f,0f);
			letterRender.Add(newWhitespace);
	}
	
	
	private void addGap(Vector3 last){
			GameObject newWhitespace = GameObject.Instantiate(this.whitespace) as GameObject;
			newWhitespace.transform.parent = msgContainer.transform;
			newWhitespace.transform.localPosition = last + new Vector3(1.5f/4f,0f,0f);
			letterRender.Add(newWhitespace);
	}
	
	
	
	/// <summary>
	/// Turning blinking off while letters exist sets blinkStop instead, so the fade runs on until
	/// alpha reaches zero. With nothing rendered, blink clears at once because Update reads
	/// letterRender[0].
	/// </summary>
	public void blinkActive(bool toBlink){
		if(toBlink){
			this.blink = toBlink;
		}
		else{
			if(letterRender.Count == 0){
				this.blink = toBlink;
			}else{
				this.blinkStop = true;
			}
		}
	}
	
	
	/// <summary>
	/// Runs one fade cycle. The positive factor makes alpha rise first, and blinkStop ends the
	/// blink when it falls back to zero.
	/// </summary>
	public void singleBlink(){
		blink = true;
		blinkStop = true;
		blinkFactor = 3;
	}
	
	
	void Update(){
		
		if(blink){
		
			// Only the first object's alpha is read, and every object then copies it, which keeps
			// them all in step.
			SpriteRenderer sr = letterRender[0].GetComponent<Renderer>() as SpriteRenderer;
						  
			Color curr = sr.color;
			float alpha = curr.a;
											
			// Uses unscaled time, so the fade runs even while the game is paused. At factor 3 and
			// 60 fps alpha moves 0.05 per frame, taking about a third of a second each way.
			alpha += (blinkFactor * Time.unscaledDeltaTime);
			
				if(alpha >= 1.0f){
					blinkFactor *= -1;
				}else if(alpha <= 0.0f){
					blinkFactor *= -1;
					
					if(blinkStop)
						blink = false;
				}

				// Alpha is written without clamping, so it can overshoot 0 or 1 by one frame's
				// step before the sign flip pulls it back.
				curr.a = alpha;
			
			
			foreach(GameObject letter in letterRender){
				
				SpriteRenderer srl = letter.GetComponent<Renderer>() as SpriteRenderer;
				srl.color = curr;
				

				}	
		}		
			
		
	}
	
	}
}
