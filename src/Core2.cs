/*Core2 Texas*/
using UnityEngine;

[System.Serializable]
public class Core2 : MonoBehaviour {

	public bool Training = false;
	public int Target = 10000;//目标
	public int PuntataMinima = 1;	//最小出价
	public int PuntataMax4 = 400;	//4个时最大价
	public int PuntataMax5 = 200;	//5个时最大价
	
	public string LivelloSucc = "Livelli2";
	private float  nextStep = 0.0f;
	public float  ComputerStep = 2.0f;
	private bool Press =false;
	private GUILayer test = null;
	private GUITexture CartaSel;
	private int Puntata;
	private int GuadagnoP = 0;
	private int GuadagnoC = 0;
	private float Ybanco;
	private float Yplayer;
	private bool PrimoGiro = true;
	private bool SecondoGiro = false;	
	private bool KeyboardOpen = false; 
	public bool Play = true;	//游玩标识
	public bool Inizio = false;		//开始
	public GUIText PuntataTot;	//赌注
	public GUITexture PuntataButton;	//出价按钮
	public GUITexture PuntataDisplay;	//出价显示
	public GUITexture Bottone;	//操作按钮
	public GUIText BottoneTesto;	//操作按钮中的文本内容
	public GUIText Totale;	//合计
	public GUIText TestoPunta;	//出价时显示
	public GUITexture TotaleDisplay;	//总金额
	public GUIText Vincita;	//胜利
	public GUITexture Scala;	//标尺按钮，转换标尺
	public Texture2D Omini;	//标尺主体
	public Texture2D Punti;	//标尺得牌时
	public GameObject ObjScript;
	private int CoppiaMinoreTrovata = 5;
	private int CoppiaMinoreTrovata2 = 5;
	private int CarteUgualiPlayer = 0;	//得到m牌的个数
	private int MoltiplicatorePuntate;	//出价时的倍数
	public PauseMenu MenuScript;	//菜单脚本
	private bool Openkeyboard = false;	//是否打开键盘
	private TouchScreenKeyboard keyboard;	
	public Texture2D[] CartaTex;	//存放卡牌
	public GUITexture[] CarteBanco;	//机器端的卡牌
	public GUITexture[] CartePlayer;	//玩家的卡牌
	public GUITexture[] UndoTex;
	public bool[] NumeroCartaSel;
	public GUITexture[] CartePlayerTest;
	public AudioSource effetti;	//创建音效
	public AudioClip SlideCarta;	//移动卡牌
	public AudioClip PressButton;	//按下
	public AudioClip AddCoin;	//加钱
	public AudioClip Win;	//胜利
	public AudioClip Lose;	//失败
	public AudioClip Equal;	//平均分配
	public AudioClip MoreCoins;	//加币，重新下注
	public AudioClip Errore;
	public int[] CarteUguali;		//计算出现相同数字
	private float tempo = 0.0f;
	public bool Go=false;	
	public bool Punteggio = false;	//开始比较
	
	/// <summary>
	/// Reads the saved score into Totale unless Training is on; in Training the scene must already
	/// hold a number in Totale, because Update parses it every frame. It also caches the resting
	/// heights of both rows so cards can later be snapped back after being raised or lowered.
	/// </summary>
	public virtual void Start () {
		if (!Training) {		
			var currScore = PlayerPrefs.GetInt("Player Score");
			Totale.text=currScore.ToString();
		}
		Puntata = PuntataMinima;
		MenuScript = (PauseMenu)ObjScript.GetComponent("PauseMenu");		
		Ybanco = CarteBanco[0].transform.position.y;
		Yplayer = CartePlayer[0].transform.position.y;
		TestoPunta.text="+"+PuntataMinima;
		MoltiplicatorePuntate = PuntataMinima;
	}	

	/// <summary>
	/// Nothing runs while the pause menu, MenuCol or Msg2 is up. Otherwise one phase flag is served
	/// per frame, in the order Play, Inizio, Go, Punteggio, then touches are handled and the target
	/// total is checked.
	/// </summary>
	public virtual void Update () {
		if(MenuScript.pauseEnabled == false && MenuScript.MenuCol==false && MenuScript.Msg2 == false){
		//当游戏开始执行里面的内容，卡牌是背面
			if(Play==true){	
				Scala.texture = Omini;
				// Totale.text is the running coin balance; it must always parse as an integer,
				// since every phase reads it this way.
				int Soldi = int.Parse(Totale.text);
				if(!Training){
					Vincita.color = Color.yellow;
					Vincita.text = "YOU HAVE "+Soldi+ " COINS";				
				}
				// CartaTex[7] serves as the face-down image for both rows.
				for(var i=0;i<CarteBanco.Length;i++)
					CarteBanco[i].texture = CartaTex[7];
				for(var o=0;o<CartePlayer.Length;o++)
					CartePlayer[o].texture = CartaTex[7];
				Vincita.gameObject.SetActive(true);
				Bottone.gameObject.SetActive(true);
				BottoneTesto.text = "PLAY";
				Bottone.tag = "Start";
				Play = false;
				Go=false;
			//出现卡牌，开始下注，显示
			}else if(Inizio==true){
				// Deals the player's first hand and takes the minimum stake off the balance at
				// once, so later raises only add MoltiplicatorePuntate on top.
				Scala.texture = Punti;
				Play = false;
				for(var j=0;j<CartePlayer.Length;j++){
					// Random.Range with int arguments excludes the upper bound, so only
					// CartaTex[0] to CartaTex[5] are dealt and the face-down image never appears.
					var IndiceCarte = Random.Range(0,6);					
					CartePlayer[j].texture = CartaTex[IndiceCarte];
				}
				var totCoins = int.Parse(Totale.text);
				totCoins-=PuntataMinima;
				Totale.text=totCoins.ToString();
				Inizio = false;
				Vincita.gameObject.SetActive(false);
				Bottone.gameObject.SetActive(true);
				BottoneTesto.text = "CONTINUE";
				Bottone.tag = "Change";
			//点击continue到进入Go，初始化设置
			}else if(Go==true){
				// i walks in step with t, so NumeroCartaSel[t] decides the redraw of
				// CartePlayer[t]; each flag is cleared either way, leaving the array free for the
				// bank's keep flags in CalcoloVincita.
				var i = 0;
				Go=false;
				Bottone.gameObject.SetActive(false);
				PuntataButton.gameObject.SetActive(false);
				PuntataDisplay.gameObject.SetActive(false);
				TotaleDisplay.gameObject.SetActive(false);
				PrimoGiro = true;
				// Punteggio stays true until the bank's second turn ends, so CalcoloVincita is
				// called on every frame of that span.
				Punteggio = true;
				for(var t=0; t < NumeroCartaSel.Length; t++){
					//玩家的卡牌，变换
					if(NumeroCartaSel[t] == true){
						var Indice = Random.Range(0,6);						
						CartePlayer[i].texture = CartaTex[Indice];
						NumeroCartaSel[t] = false;
					}else{
						NumeroCartaSel[t] = false;
					}
					i++;
				}
				for(var j=0;j<CarteBanco.Length;j++){
					var IndiceCarte = Random.Range(0,6);			
					CarteBanco[j].texture = CartaTex[IndiceCarte];
				}
			//玩机器开始比较，产生统计
			}else if(Punteggio==true){
				// The player must be scored first: that call can set SecondoGiro and fills
				// GuadagnoP and CarteUguali[2..3], which the bank's call in the same frame reads
				// to settle the round.
				CalcoloVincita(CartePlayer,false);
				CalcoloVincita(CarteBanco,true);
			}
			foreach (Touch touch in Input.touches){	
				// Press latches after the first touch that begins on a GUI element and is released
				// only on an Ended touch, so holding a finger acts once. test must be set by Main
				// before this runs.
				if (touch.phase == TouchPhase.Began && !Press && test.HitTest(touch.position)!=null) {
					Press= true;
					var name = test.HitTest(touch.position).name;					
					// Cards can be toggled only while the button reads CONTINUE, between the deal
					// and the redraw.
					if(name!=null && BottoneTesto.text=="CONTINUE" && Play == false){
						effetti.clip = SlideCarta;
						if(name == CartePlayer[0].name){
							effetti.Play();
							if(NumeroCartaSel[0] == false){
								// A selected card is raised by 0.1 and flagged for redraw; tapping
								// it again lowers it back and hides its UndoTex.
								CartePlayer[0].transform.position += new Vector3(0, 0.1f, 0);
							    NumeroCartaSel[0] = true;						
							}else{
								UndoTex[0].gameObject.SetActive(false);
								CartePlayer[0].transform.position -= new Vector3(0, 0.1f, 0);
							    NumeroCartaSel[0] = false;					
							}
						}else if(name == CartePlayer[1].name){
							effetti.Play();
							if(NumeroCartaSel[1] == false){
								CartePlayer[1].transform.position += new Vector3(0, 0.1f, 0);
							    NumeroCartaSel[1] = true;						
							}else{
								UndoTex[1].gameObject.SetActive(false);
								CartePlayer[1].transform.position -= new Vector3(0, 0.1f, 0);
							    NumeroCartaSel[1] = false;						
							}
						}else if(name == CartePlayer[2].name){
							effetti.Play();
							if(NumeroCartaSel[2] == false){
								CartePlayer[2].transform.position += new Vector3(0, 0.1f, 0);
							    NumeroCartaSel[2] = true;						
							}else{
								UndoTex[2].gameObject.SetActive(false);
								CartePlayer[2].transform.position -= new Vector3(0, 0.1f, 0);
							    NumeroCartaSel[2] = false;						
							}
						}else if(name == CartePlayer[3].name){
							effetti.Play();
							if(NumeroCartaSel[3] == false){
								CartePlayer[3].transform.position += new Vector3(0, 0.1f, 0);
							    NumeroCartaSel[3] = true;						
							}else{
								UndoTex[3].gameObject.SetActive(false);
								CartePlayer[3].transform.position -= new Vector3(0, 0.1f, 0);
							    NumeroCartaSel[3] = false;						
							}
						}else if(name == CartePlayer[4].name){
							effetti.Play();
							if(NumeroCartaSel[4] == false){
								CartePlayer[4].transform.position += new Vector3(0, 0.1f, 0);
							    NumeroCartaSel[4] = true;						
							}else{
								UndoTex[4].gameObject.SetActive(false);
								CartePlayer[4].transform.position -= new Vector3(0, 0.1f, 0);
							    NumeroCartaSel[4] = false;						
							}
						}	
					
					}
					// Every player card is snapped back to Yplayer first, so no raised card stays
					// out of line whatever the button does next.
					if(name == Bottone.name){
						for(var c=0; c<CartePlayer.Length;c++){
							CartePlayer[c].transform.position = new Vector3(CartePlayer[c].transform.position.x, Yplayer, CartePlayer[c].transform.position.z);
						}
						effetti.clip = PressButton;
						effetti.Play();
						var tot = int.Parse(Totale.text);
						if(BottoneTesto.text == "CONTINUE"){
							Vincita.color = Color.green;
							Vincita.gameObject.SetActive(true);
							Vincita.text = "WAIT...";
							Go = true;
						}else if(BottoneTesto.text == "PLAY"){										
							Inizio = true;
						}else if(BottoneTesto.text == "NEW GAME"){									
							Totale.text = "50";
							if(!Training)
								PlayerPrefs.SetInt("Player Score", 50);
							// After a round ends the button reads NEW, which reaches the tot <= -1
							// test or the last branch below and restarts at the Play phase.
							Play = true;
						}else if(tot <= -1){
							Vincita.color = Color.red;
							Vincita.text = "GAME OVER";
							BottoneTesto.text = "NEW GAME";
							Totale.text = "0";
							if(!Training)
								PlayerPrefs.SetInt("Player Score", 0);
						}else{						
							Play = true;
						}
					//出价
					}else if(name == PuntataButton.name){
						// Errore ends as 4 or 5 when some value appears that many times in the
						// player's hand, else 0; for five equal cards the count passes 4 first and
						// then settles on 5.
						var Uguali=0;
						var Errore=0;
						for(var i=0; i<CartePlayer.Length; i++){
							Uguali=0;
							for(var j=0; j<CartePlayer.Length; j++){
								if(CartePlayer[j].texture == CartePlayer[i].texture){
									Uguali++;
								}
								if(Uguali == 4){
									Errore = 4;
								}
								if(Uguali == 5){
									Errore = 5;
								}
							}
						}
						var Pretot = int.Parse(PuntataTot.text);
						var Tot = Pretot + MoltiplicatorePuntate;
						Vincita.gameObject.SetActive(false);
						var TotCoins = int.Parse(Totale.text);
						var TotMenoPunta = TotCoins - MoltiplicatorePuntate;
						Debug.Log("Uguali "+Errore+"  PreToTPUNTA "+Tot+"  TotMenoPunta "+TotMenoPunta + " MoltiplicatorePuntate "+MoltiplicatorePuntate);
						// && binds tighter than ||, so with four equal cards a raise is allowed
						// only up to PuntataMax4 in total. Example: four equal, stake shown 395,
						// step 10, Tot is 405 > 400, so the raise is refused.
						if(BottoneTesto.text == "CONTINUE" && TotMenoPunta>=0 && (Errore<4 ||(Errore==4 && Tot<=PuntataMax4 || Errore==5 && Tot<=PuntataMax5))){
							effetti.clip = AddCoin;
							effetti.Play();
							// Puntata mirrors PuntataTot.text and is the stake every payout in
							// CalcoloVincita is multiplied by.
							Puntata += MoltiplicatorePuntate;
							TotCoins -= MoltiplicatorePuntate;
							PuntataTot.text = Puntata.ToString();
							Totale.text = TotCoins.ToString();							
							Bottone.tag = "Continue";
						}else{
							Vincita.gameObject.SetActive(true);
							Vincita.color = Color.red;
							if(TotMenoPunta<0)
								Vincita.text="!BET NOT ALLOWED YOU HAVE ONLY"+TotCoins;
							else if(Errore == 4 && Tot>=PuntataMax4)
								Vincita.text="!WHIT 4 EQUAL MAX BAT "+PuntataMax4 +" COINS";
							else if(Errore == 5 && Tot>=PuntataMax5)
								Vincita.text="!WHIT 5 EQUAL MAX BAT "+PuntataMax5 +" COINS";
							else if(BottoneTesto.text != "CONTINUE")
								Vincita.text="!NOT ALLOWED NOW";
							effetti.clip = this.Errore;
						    effetti.Play();
						}
					}else if(name == PuntataDisplay.name){
						// int.Parse accepts the leading plus sign. The step cycles 1, 10, 100,
						// 1000, 10000 and then back to 1, since 10000 is not below 10000.
						var punto = int.Parse(TestoPunta.text);
						Vincita.gameObject.SetActive(false);
						effetti.clip = PressButton;
						effetti.Play();
						if(punto<10000)
							MoltiplicatorePuntate = punto *10;			
						else
							MoltiplicatorePuntate = 1;
						TestoPunta.text="+"+MoltiplicatorePuntate;
					}else if(name == Scala.name){
						effetti.clip = PressButton;
						effetti.Play();
						if(Scala.texture == Omini)
							Scala.texture = Punti;
						else
							Scala.texture = Omini;
					}
				}else if(touch.phase == TouchPhase.Ended){
					Press= false;
				}
			}
			
			// tempo is set 1.5 seconds past each round's end, so the result stays on screen before
			// LivelloSucc loads once the balance reaches Target.
			var ToTempo = int.Parse(Totale.text);
			if(ToTempo >= Target){
				if(!Training && Time.time>tempo){ 
					Debug.Log("tempo: "+tempo +" Time.time: "+ Time.time);
					Application.LoadLevel(LivelloSucc);
				}			
			}
			
		}
				
	}
	 
	/// <summary>
	/// Scores one five-card row: counts the largest group of equal texture names and a second group
	/// of another name, turns them into a multiple of Puntata and, for the player row, stores it in
	/// GuadagnoP. For the bank row it also marks which cards to keep, redraws the rest after
	/// ComputerStep seconds, then compares both hands, pays out and resets for the next round.
	/// </summary>
	public virtual void CalcoloVincita(GUITexture[] Payer, bool Computer){
		var Riga = true;	
		var Guad = 0;
		var Identici=0;
		var Uguali = 0;
		var Uguali2 = 0;
		string PrimoIndice = null;
		string SecondoIndice = null;
		bool Gira = false;
		// CartePlayerTest must be at least as long as the row; matched cards are nulled in this
		// copy so they are not counted twice.
		foreach(var carta in Payer){
			CartePlayerTest[Identici] = Payer[Identici];
			Identici++;
		}
		Identici = 0;
		// The scan runs only 0.2 seconds after nextStep, which gives the bank's redraw time to
		// happen before the hand is counted again.
		if(Time.time>nextStep+0.2f){
			for(var j=0;j<5;j++ ){
				Identici++;			
				if(CartePlayerTest[j] != null){
					for(var k=Identici;k<5;k++){								
						// The first matching name becomes PrimoIndice, and later matches count
						// only toward that name. Example: 3,3,5,5,5 gives PrimoIndice 3 with
						// Uguali 1, and the 5s fall to the branch below with Uguali2 2.
						if(CartePlayerTest[k] != null && j != k && CartePlayerTest[j].texture.name == CartePlayerTest[k].texture.name && (PrimoIndice == null || PrimoIndice == CartePlayerTest[k].texture.name)){						
							PrimoIndice = CartePlayerTest[k].texture.name;
							Uguali++;
							CartePlayerTest[k] = null;					
							// On the bank's first turn each matched card is lowered once, being
							// moved only while still at Ybanco, and flagged as kept.
							if(Computer && PrimoGiro == true){
								Gira = true;
								nextStep = Time.time + ComputerStep;

								if(CarteBanco[k].transform.position.y == Ybanco){
									CarteBanco[k].transform.position -= new Vector3(0, 0.1f, 0);
								}
								if(CarteBanco[j].transform.position.y == Ybanco){
									CarteBanco[j].transform.position -= new Vector3(0, 0.1f, 0);
								}
								NumeroCartaSel[k] = true;
								NumeroCartaSel[j] = true;
							}
							if(Computer && SecondoGiro){
								// Texture names of matched cards must be integer strings, or
								// int.Parse throws. Slots 0 and 1 hold the bank's group values and
								// slots 2 and 3 hold the player's.
								CarteUguali[0] = int.Parse(PrimoIndice);
							}else if(!Computer){
								CarteUguali[2] = int.Parse(PrimoIndice);
							}									
						}else if(CartePlayerTest[k] != null && j != k){
							if(CartePlayerTest[j].texture.name == CartePlayerTest[k].texture.name  && (SecondoIndice == null || SecondoIndice == CartePlayerTest[k].texture.name)){
								SecondoIndice = CartePlayerTest[k].texture.name;	
								Uguali2++;
								CartePlayerTest[k] = null;	
								if(Computer && PrimoGiro == true){
									if(CarteBanco[k].transform.position.y == Ybanco){
										CarteBanco[k].transform.position -= new Vector3(0, 0.1f, 0);
									}
									if(CarteBanco[j].transform.position.y == Ybanco){
										CarteBanco[j].transform.position -= new Vector3(0, 0.1f, 0);
									}
									NumeroCartaSel[k] = true;
									NumeroCartaSel[j] = true;
								}
								if(Computer && SecondoGiro){
									CarteUguali[1] = int.Parse(SecondoIndice);
								}else if(!Computer){
									CarteUguali[3] = int.Parse(SecondoIndice);
								}
							}
						}
					}
				}			
			}	
			// The player's call, which comes first, is the one that usually flips this once the
			// bank's first turn is over.
			if(PrimoGiro == false)
				SecondoGiro = true;
		}
		// The counters hold matches beyond the first card, so adding one gives the group size: the
		// 3,3,5,5,5 example becomes 2 and 3, a full house paying 8x.
		if(Uguali>=1)
			Uguali++;
		if(Uguali2>=1)
			Uguali2++;
		// Riga is always true, so each Riga == test only checks its condition. Payouts are: pair 2x,
		// two pair 4x, three 6x, full 8x, four 10x, five 20x. The pair and three tests leave out the
		// mixed cases so that two pair and full fall through to the last two tests.
		if(Uguali>=1 || Uguali2>=1){		
			if(Riga == ((Uguali==2 && Uguali2!=2 && Uguali2!=3) || (Uguali2==2 && Uguali!=2 && Uguali!=3))){
				Guad = Puntata*2;
			}else{
				if(Riga == ((Uguali==3 && Uguali2!=2) || (Uguali2==3 && Uguali!=2))){
					Guad = Puntata*6;
				}else{
					if(Riga == (Uguali==4 || Uguali2==4)){
						Guad = Puntata*10;
						CarteUgualiPlayer = 4;
					}else{
						if(Riga == (Uguali==5 || Uguali2==5)){
							Guad = Puntata*20;
							CarteUgualiPlayer = 5;
						}else{
							if(Riga == ((Uguali==3 && Uguali2==2) || (Uguali==2 && Uguali2==3))){
								Guad = Puntata*8;
							}else{
								if(Riga == (Uguali==2 && Uguali2==2)){
									Guad = Puntata*4;
								}
							}
						}
					}
				}
			}			
		}else{
			Guad = 0;		
		}
		
		// Lifts the whole bank row by 0.1, which returns the lowered kept cards to Ybanco and
		// leaves the others 0.1 higher.
		if(Gira){		
			for(var a=0; a<CarteBanco.Length;a++ ){
				CarteBanco[a].transform.position += new Vector3(0, 0.1f, 0);
				Gira = false;
			}
		}
				
		if(Computer){
			if(Time.time > nextStep ){
				if(PrimoGiro){
					var indiceCarte =0;
					for(var t=0; t < NumeroCartaSel.Length; t++){

						// For the bank the flag means keep, the reverse of the player's selection,
						// so unflagged cards are redrawn; all flags are cleared.
						if(NumeroCartaSel[t] == false){
							var Indice = Random.Range(0,6);						
							CarteBanco[indiceCarte].texture = CartaTex[Indice];
							NumeroCartaSel[t] = false;
						}else{
							NumeroCartaSel[t] = false;
						}
						indiceCarte++;
					}		
					PrimoGiro = false;
				}else if(SecondoGiro){				
					SecondoGiro = false;
					Punteggio = false;					
					for(var y=0;y<CarteBanco.Length;y++){				
						CarteBanco[y].transform.position = new Vector3(CarteBanco[y].transform.position.x, Ybanco, CarteBanco[y].transform.position.z);
					}
					Vincita.gameObject.SetActive(true);
					var index = 0;							
					var Equal1 = false;
					var Equal2 = false;
					// CarteUguali slots hold 10 when empty. The first pass finds the lowest group
					// value and its slot, the second the lowest value different from it.
					var minimo = 10;
					var minimo2 = 10;
					for(var i=0; i<CarteUguali.Length;i++ ){									
						if(CarteUguali[i]<minimo){
							CoppiaMinoreTrovata=index;
							minimo=CarteUguali[i];								
						}
						index++;
					}
					index = 0;
					for(var u=0; u<CarteUguali.Length;u++ ){									
						if(CarteUguali[u]<minimo2 && CarteUguali[u]!=minimo){
							CoppiaMinoreTrovata2=index;
							minimo2=CarteUguali[u];									
						}
						index++;
					}
					index = 0;
					// Equal1 and Equal2 become true when the other side, slots 0 to 1 versus 2 to
					// 3, holds the same value. Example: bank pair of 2s and player pair of 2s
					// gives minimo 2 in slots 0 and 2, so Equal1 is set. Each slot is reset to 10
					// here for the next round.
					for(var v=0; v<CarteUguali.Length;v++ ){
						if(CarteUguali[v]==minimo && index != CoppiaMinoreTrovata){
							if(index<2 && CoppiaMinoreTrovata>1 || index>1 && CoppiaMinoreTrovata<2){
								Equal1 = true;
							}					
						}
						if(CarteUguali[v]==minimo2 && index != CoppiaMinoreTrovata2){
							if(index<2 && CoppiaMinoreTrovata2>1 || index>1 && CoppiaMinoreTrovata2<2){
								Equal2 = true;										
							}
						}
						CarteUguali[index]=10;
						index++;
					}
					var totCoins = int.Parse(Totale.text);
					// Equal payouts with the same values on both sides are a draw; nothing changes
					// hands.
					if(Guad == GuadagnoP && Equal1 == true && Equal2 == true){
						Debug.Log("CoppiaMinoreTrovata "+CoppiaMinoreTrovata+" CoppiaMinoreTrovata2: "+CoppiaMinoreTrovata2+" CartaMinoreTrovata "+minimo+" CartaMinoreTrovata2: "+minimo2+" CoppaUguale1: "+Equal1+" CoppaUguale2: "+Equal2);
						Vincita.color = Color.white;
						Vincita.text="EQUAL";
						effetti.clip = Equal;
						effetti.Play();
					}else if(Guad > GuadagnoP || Guad == GuadagnoP && CoppiaMinoreTrovata<2 && (CoppiaMinoreTrovata2==5 || Equal1 == false) || Guad == GuadagnoP && CoppiaMinoreTrovata2<2 && Equal1 == true ){
						Debug.Log("CoppiaMinoreTrovata "+CoppiaMinoreTrovata+" CoppiaMinoreTrovata2: "+CoppiaMinoreTrovata2+" CartaMinoreTrovata "+minimo+" CartaMinoreTrovata2: "+minimo2+" CoppaUguale1: "+Equal1+" CoppaUguale2: "+Equal2);
						Vincita.color = Color.red;
						Vincita.text = "THE BANK WIN "+Guad+" COINS";
						totCoins-= Guad;
						effetti.clip = Lose;
					    effetti.Play();
					}else if(Guad < GuadagnoP || Guad == GuadagnoP  && CoppiaMinoreTrovata>1 && (CoppiaMinoreTrovata2==5 || Equal1 == false) || Guad == GuadagnoP  && CoppiaMinoreTrovata2>1 && Equal1 == true){
						Debug.Log("CoppiaMinoreTrovata "+CoppiaMinoreTrovata+" CoppiaMinoreTrovata2: "+CoppiaMinoreTrovata2+" CartaMinoreTrovata "+minimo+" CartaMinoreTrovata2: "+minimo2+" CoppaUguale1: "+Equal1+" CoppaUguale2: "+Equal2);
						Vincita.color = Color.yellow;
						Vincita.text="YOU WIN "+GuadagnoP+" COINS";
						totCoins+= GuadagnoP;
						effetti.clip = Win;
						effetti.Play();											
					}else if(Guad == GuadagnoP){
						Debug.Log("CoppiaMinoreTrovata "+CoppiaMinoreTrovata+" CoppiaMinoreTrovata2: "+CoppiaMinoreTrovata2+" CartaMinoreTrovata "+minimo+" CartaMinoreTrovata2: "+minimo2+" CoppaUguale1: "+Equal1+" CoppaUguale2: "+Equal2);
						Vincita.color = Color.white;
						Vincita.text="EQUAL";
						effetti.clip = Equal;
						effetti.Play();					
					}						
					// Round state goes back to its starting values, and the saved score is updated
					// unless Training is on.
					CarteUgualiPlayer = 0;
					GuadagnoP = 0;
					if(!Training)
						PlayerPrefs.SetInt("Player Score", totCoins);
					Puntata = PuntataMinima;
					PuntataTot.text = Puntata.ToString();
					BottoneTesto.text = "NEW";										
					Bottone.gameObject.SetActive(true);
					PuntataButton.gameObject.SetActive(true);
					PuntataDisplay.gameObject.SetActive(true);
					TotaleDisplay.gameObject.SetActive(true);
					Scala.texture = Omini;
					tempo = Time.time+1.5f;
					Totale.text = totCoins.ToString();				
				}
			}							
		}else if(!Computer)
			GuadagnoP = Guad;
	}
	 
	/// <summary>
	/// Sets the GUILayer of the main camera, whose HitTest Update uses to find which element a
	/// touch began on.
	/// </summary>
	public virtual void Main() {
	  test = (GUILayer)Camera.main.GetComponent(typeof(GUILayer));	
	}
}
