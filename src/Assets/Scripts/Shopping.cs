/*
 * Runs an in-game shop screen drawn with Unity's immediate-mode GUI. Start finds the ConsoleBase
 * component and the scene's SceneToScene object, which holds the shared player record, and builds
 * the item catalogue. Update advances a step machine that fetches the user's currency once logged
 * in, and it feeds purchased coins into the balance a chunk per frame. OnGUI picks up a payment
 * that ConsoleBase has marked successful, reports it through ServerRequest, then draws the coin
 * counters, the tabbed buy box and any open message window. Buying an item takes coins from the
 * player record and saves it.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class Shopping : MonoBehaviour {
	
	public ConsoleBase fbc;
	/// <summary>
	/// Login/currency progress used only by stepFb: 0 idle, 1 waiting for login, 2 waiting for a
	/// currency string, 3 done.
	/// </summary>
	public int step;
	private SceneToScene sts;
	public myGui myGui;
	
	public GUISkin ShopGUI;
	public GUIStyle emptyStyle;
	
	/// <summary>
	/// Coins still to be credited after a payment; Update moves them into the player's balance a
	/// chunk per frame.
	/// </summary>
	private int addCoin;
	/// <summary>
	/// Set when a payment arrives so the profile is saved once, after addCoin has been fully
	/// credited.
	/// </summary>
	private bool saveProfile;
	private int addCoinPlus=1;
	public string info;
	
    /// <summary>
    /// Offset added to every buy-box and window rect before scaling; Start sets y to -60.
    /// </summary>
    public Vector2 pbb;//position of buybox and shopping window - sorry this variable is neverending story from fb point
    /// <summary>
    /// Copy of the GUI scale factors, passed to fbc.shopMenuCoins together with pbb.
    /// </summary>
    public Vector2 mg;
    public string userCurrency;
	
	public Texture2D[] textury;
	/// <summary>
	/// Untyped list filled by setShopItems; the foreach in shopMenuStuff casts each entry to
	/// shopItem.
	/// </summary>
	public Array shopItems=new Array();
	public shopItem shopItem;
	/// <summary>
	/// Set when a tile is clicked and read by buyActiveItem; OnGUI reads it again to build shopText
	/// and then clears it.
	/// </summary>
	public shopItem activeShopItem;

	private bool viewLastBuyWin;
	private string shopText=string.Empty;
	
	private bool viewInfoWin;
	private string infoText;
	
	public bool open=true;
	public bool extshop;
	
	private ServerRequest sr;
	
	public string shopMenu="coins";
	/// <summary>
	/// Vertical offset added to both counter boxes in ownItemList.
	/// </summary>
	public int help;
	/// <summary>
	/// Grid scroll position in rows, 0 or negative, with each row 285 units high; ownItemList also
	/// uses it to choose which owned count to show.
	/// </summary>
	public int lineStuf;
	
	/// <summary>
	/// Main must run first so sr exists before OnGUI can report a payment.
	/// </summary>
	public virtual void Start () {
		Main();
		myGui=new myGui();
		myGui.setVar();
		mg.x=myGui.x;
		mg.y=myGui.y;
		fbc=(ConsoleBase)gameObject.GetComponent(typeof(ConsoleBase));
		fbc.fbInit();
		// Needs an object with this name in the loaded scene; sts supplies the player record used
		// everywhere below.
		sts=(SceneToScene)GameObject.Find("_GM_sceneToscene").GetComponent(typeof(SceneToScene));
		setShopItems();
		
		pbb.y=-60;
	}

	
	public virtual void Update () {
		stepFb();
		
		// The step shrinks as the remainder falls, and for amounts under 1,000,000 it never
		// exceeds the remainder, so addCoin ends exactly at 0. Example: 120 takes one step of 25
		// (95 left), 31 steps of 3 (2 left), then two steps of 1, for 34 frames in all.
		if(addCoin>0){
			if(addCoin<10)addCoinPlus=1;
			else if(addCoin<100)addCoinPlus=3;
			else if(addCoin<1000)addCoinPlus=25;
			else if(addCoin<5000)addCoinPlus=50;
			else if(addCoin<100000)addCoinPlus=500;
			else if(addCoin<1000000)addCoinPlus=10000;
			
			addCoin-=addCoinPlus;
			sts.player.coins=sts.player.coins+addCoinPlus;
		}
		// Saving waits for addCoin to reach 0 so the stored balance includes the whole grant.
		if(saveProfile && addCoin==0){
			sts.pc.SavePc(sts.player,sts.pcont);
			saveProfile=false;
		}
	}
	
	public virtual void stepFb(){
		// The login sequence only starts while the shop is open.
		if(step==0 && open)step=1;
		if(step==1 && fbc.isLogIn()){
			fbc.GetUserCurrency();
			fbc.GetPackagePrices();
			fbc.GetMobilePricePoints();
			step=2;
		}
		// Polled every frame until ConsoleBase returns a non-empty currency.
		if(step==2 && !string.IsNullOrEmpty(fbc.getUserCurrency())){
			userCurrency=fbc.getUserCurrency();
			step=3;
			
		}
	}
   
	public virtual void OnGUI () {
		GUI.skin=ShopGUI;
    	
		// The flag is cleared straight away so a payment is handled once; last[0] is the coin
		// count, and all three entries are sent with the player's id, separated by semicolons.
		if(fbc.paymentSuccess){
			Array last=fbc.getLast();
			addCoin=(int)last[0];
			saveProfile=true;
			fbc.paymentSuccess=false;
			StartCoroutine_Auto(sr.request(string.Empty+sts.player.facebookID+";"+last[0]+";"+last[1]+";"+last[2]));
		}
		
		if(open)
		{
			ownItemList();
			buyBox();
			// With extshop set, the Menu and Hit friend navigation buttons are hidden.
			if(!extshop){
				if(GUI.Button(new Rect(0*myGui.x,450*myGui.y,180*myGui.x,30*myGui.y),"Menu")){
                    Application.LoadLevel("menu_oble");
                }
				if(GUI.Button(new Rect(180*myGui.x,450*myGui.y,180*myGui.x,30*myGui.y),"Hit friend")){
                    Application.LoadLevel("hitFriend");
                }
			                   
		}
	}

		if(viewLastBuyWin){
			
			// Built only on the first frame after a purchase. The price has already been deducted,
			// so it is added back to show the old balance: with 500 coins and a 99-coin item the
			// text shows 500, - 99, now 401. activeShopItem is cleared afterwards, and because
			// shopText is no longer empty this block is skipped until the window closes.
			if(string.IsNullOrEmpty(shopText)){
				shopText="<color=#000000ff><size='"+25*myGui.fs+"'>"+(sts.player.coins+activeShopItem.numCoins)+" Coins \n - "+activeShopItem.numCoins+" (item: "+activeShopItem.title+") \n -------------------------\n now: "+sts.player.coins+"</size></color>";
				activeShopItem=null;
			}
			lastBuyWin();
			
		}
		if(viewInfoWin)infoWin();
		
		
		

		
	}

   public virtual void buyBox () {
        
       GUI.DrawTexture(new Rect((40+pbb.x)*myGui.x, (120+pbb.y)*myGui.y,720*myGui.x,355*myGui.y),textury[5],ScaleMode.StretchToFill);
		
		if(GUI.Button(new Rect((40+pbb.x)*myGui.x,(117+pbb.y)*myGui.y,360*myGui.x,50*myGui.y),"BUY COINS"))shopMenu="coins";
		if(GUI.Button(new Rect((400+pbb.x)*myGui.x,(117+pbb.y)*myGui.y,360*myGui.x,50*myGui.y),"BUY COOL STUFF"))shopMenu="stuff";
		  // Each click on this tab also calls fbc.buySubscription.
		  if(GUI.Button(new Rect((400+pbb.x)*myGui.x,(475+pbb.y)*myGui.y,360*myGui.x,50*myGui.y),"SUBSCRIBE - proskin membership")){
			shopMenu="membership";

			fbc.buySubscription(5,1);			
			}
		
		// The coin packages are drawn by ConsoleBase, not by this class.
		if(shopMenu=="coins")fbc.shopMenuCoins(mg,pbb);
		else if(shopMenu=="stuff"){
			// The item grid is hidden while the last-purchase or info window is showing.
			if(!viewLastBuyWin && !viewInfoWin)shopMenuStuff();
		}
		else if(shopMenu=="membership")membershipInfo();
	}
	
	public virtual void membershipInfo () {
		}
	
   public virtual void shopMenuStuff () {
        
		// Unscaled position of the next tile inside the GUILayout area.
		Vector2 shopQuene;
		shopQuene= new Vector2();
        shopQuene.x=0;
        // The start is shifted up by whole rows: at lineStuf -1 the first row sits at y -285 and
        // is clipped by the area.
        shopQuene.y=lineStuf*285;
		int itemCount=0;
		int lastLine=0;
       
	   GUILayout.BeginArea (new Rect( (55+pbb.x)*myGui.x, (180+pbb.y)*myGui.y, 695*myGui.x, 280*myGui.y ) );
		foreach(shopItem item in shopItems){
			// Type 1 items are skipped; setShopItems adds none.
			if(item.type!=1){
		itemCount+=1;
        
        GUI.DrawTexture( new Rect((0+shopQuene.x)*myGui.x, (0+shopQuene.y)*myGui.y,153*myGui.x,280*myGui.y ),textury[0],ScaleMode.StretchToFill );//shop hlavni okno
       
        // Each text is drawn twice, once in black offset by 2 and once in the skin colour, giving
        // a shadow.
        GUI.Label( new Rect( (2+shopQuene.x)*myGui.x, (2+shopQuene.y)*myGui.y, 153*myGui.x, 40*myGui.y ),"<size="+ 25*myGui.fs +"><color=#000000ff>"+ item.title +"</color></size>");//shop jmeno2
        GUI.Label( new Rect( (0+shopQuene.x)*myGui.x, (0+shopQuene.y)*myGui.y, 153*myGui.x, 40*myGui.y ),"<size="+ 25*myGui.fs +">"+ item.title +"</size>");//shop jmeno

        GUI.DrawTexture( new Rect((10+shopQuene.x)*myGui.x, (36+shopQuene.y)*myGui.y,133*myGui.x,180*myGui.y ),item.img);//shop img
        
		GUI.Label( new Rect( (2+shopQuene.x)*myGui.x, (223+shopQuene.y)*myGui.y, 30*myGui.x,30*myGui.y ),textury[1]);//shop minca2
        // The label alignment belongs to the shared skin, so it is set back to MiddleCenter for
        // the labels after it.
        GUI.skin.label.alignment=TextAnchor.MiddleRight;
        GUI.Label( new Rect( (37+shopQuene.x)*myGui.x, (216+shopQuene.y)*myGui.y,110*myGui.x, 30*myGui.y ),"<size="+ 25*myGui.fs +"><color=#000000ff>"+ item.numCoins +"</color></size>");//shop castka2
        GUI.Label( new Rect( (36+shopQuene.x)*myGui.x, (215+shopQuene.y)*myGui.y,110*myGui.x, 30*myGui.y ),"<size="+ 25*myGui.fs +"><color=#fffc00>"+ item.numCoins +"</color></size>");//shop castka
        GUI.skin.label.alignment=TextAnchor.MiddleCenter;
		
		GUI.Label( new Rect( (2+shopQuene.x)*myGui.x, (210+shopQuene.y)*myGui.y, 153*myGui.x, 100*myGui.y ),"<size="+ 18*myGui.fs +"><color=#000000ff>"+ item.subTitle +"</color></size>");//shop subtitle2
        GUI.Label( new Rect( (0+shopQuene.x)*myGui.x, (211+shopQuene.y)*myGui.y, 153*myGui.x, 100*myGui.y ),"<size="+ 18*myGui.fs +">"+ item.subTitle +"</size>");//shop subtitle

        // An invisible button covering the whole tile makes the tile clickable.
        if(GUI.Button( new Rect( (0+shopQuene.x)*myGui.x,(0+shopQuene.y)*myGui.y,153*myGui.x,280*myGui.y ), string.Empty,emptyStyle)){//tlacitko nakup

            activeShopItem=item;
            Debug.Log(activeShopItem.title);
            buyActiveItem();
        }

        shopQuene.x += 155;
        // Tiles wrap after every fourth one, and lastLine counts full rows downward. With the 16
        // catalogue items lastLine reaches -4, so the down button shows only while lineStuf is
        // above -3, which keeps lineStuf between 0 and -3.
        if (itemCount % 4 == 0){lastLine-=1;shopQuene.x=0;shopQuene.y +=285;}
			}
		}
		// These rects are relative to the GUILayout area.
		if (lastLine<lineStuf-1 && GUI.Button(new Rect((622+pbb.x)*myGui.x,140*myGui.y,73*myGui.x, 140*myGui.y), textury[7])){lineStuf-=1;}//_shop listovani
        if (lineStuf+1<=0 && GUI.Button(new Rect((622+pbb.x)*myGui.x,0*myGui.y,73*myGui.x, 140*myGui.y), textury[6])){lineStuf+=1;}//^shop listovani
       
       
			        
		GUILayout.EndArea();
       
		
    }

   public virtual void lastBuyWin () {
       
       // Drawn where the item grid would be; shopText was built in OnGUI.
       GUI.DrawTexture( new Rect((55+pbb.x)*myGui.x, (180+pbb.y)*myGui.y,695*myGui.x,280*myGui.y ),textury[0],ScaleMode.StretchToFill );//shop hlavni okno
        
       GUI.Label( new Rect( (55+pbb.x)*myGui.x, (180+pbb.y)*myGui.y,695*myGui.x,280*myGui.y ),shopText);//shopitem name
       
       // Closing clears shopText so the next purchase rebuilds it.
       if(GUI.Button( new Rect((622+pbb.x)*myGui.x, (250)*myGui.y,140*myGui.x,140*myGui.y), "X")){
           
           
           viewLastBuyWin=false;
           activeShopItem=null;
           shopText=string.Empty;
       }
}
   
   public virtual void infoWin () {
       
       GUI.DrawTexture( new Rect((55+pbb.x)*myGui.x, (180+pbb.y)*myGui.y,695*myGui.x,280*myGui.y ),textury[0],ScaleMode.StretchToFill );//shop hlavni okno
        
       GUI.Label( new Rect( (55+pbb.x)*myGui.x, (180+pbb.y)*myGui.y,695*myGui.x,280*myGui.y ),infoText);//shopitem name
       
       if(GUI.Button( new Rect((622+pbb.x)*myGui.x, (350)*myGui.y,120*myGui.x,40*myGui.y), "X"))viewInfoWin=false;
}
	
   /// <summary>
   /// Item types map to player fields: 3 bonus balls, 2 basketball, 4 hophop, 5 bowling.
   /// </summary>
   public virtual void buyActiveItem () {
	   //control prices
	   if(sts.player.coins>=activeShopItem.numCoins){
	       // Setting this makes OnGUI build shopText from activeShopItem on the next pass.
	       viewLastBuyWin=true;
	       sts.player.coins-=activeShopItem.numCoins;
	       if(activeShopItem.type==3)sts.player.ballHitBonus+=activeShopItem.quantity;
	       else if(activeShopItem.type==2)sts.player.basketball+=activeShopItem.quantity;
	       else if(activeShopItem.type==4)sts.player.hophop+=activeShopItem.quantity;
	       else if(activeShopItem.type==5)sts.player.bowling+=activeShopItem.quantity;
	       // Saved immediately, unlike payment coins, which are saved in Update.
	       sts.saveData("player");
	   }
	   else {
	       // Nothing is deducted; the info window replaces the grid with the message instead.
	       viewInfoWin=true;
	       infoText="<size="+ 20*myGui.fs +"><color=#ff0000>You don't have enough coins. Buy more or collect them in Hit Friend game.</color></size>";
	   }
	   
}

   public virtual void ownItemList () {
       // The coin icon opens the info window showing the current balance.
       if( GUI.Button(new Rect(10*myGui.x,0*myGui.y,40*myGui.x,40*myGui.y),textury[1],emptyStyle)){//info
           viewInfoWin=true;
           infoText="<size="+ 20*myGui.fs +"><color=#000000ff>You have <b>"+sts.player.coins+"</b> coins. You can spent them for cool stuff in store.</color></size>";
       }
       
       GUI.Box( new Rect(50*myGui.x,(10+help)*myGui.y, 100*myGui.x, 25*myGui.y),"<size="+ 20*myGui.fs +">"+ sts.player.coins +"</size>" );//player coins
       
       // The second counter follows the visible grid row: 0 ball, -1 bowling, -2 basketball, -3
       // hophop. This matches the catalogue row order in setShopItems.
       if (lineStuf == 0)
       {
           if( GUI.Button(new Rect(170*myGui.x,0*myGui.y,40*myGui.x,40*myGui.y),textury[2],emptyStyle)){//info
               viewInfoWin=true;
               infoText="<size="+ 20*myGui.fs +"><color=#000000ff>You have <b>"
                   +sts.player.ballHitBonus+"</b> bonus ball. You can collect more in Hit Friend game. They will help you beat your friends.</color></size>";
           }
           GUI.Box( new Rect(210*myGui.x,(10+help)*myGui.y, 100*myGui.x, 25*myGui.y),"<size="+ 20*myGui.fs +">+ "+ sts.player.ballHitBonus +"</size>" );//player items
       }
       else if (lineStuf == -2)
       {
           if( GUI.Button(new Rect(170*myGui.x,0*myGui.y,40*myGui.x,40*myGui.y),textury[3],emptyStyle)){//info
               viewInfoWin=true;
               infoText="<size="+ 20*myGui.fs +"><color=#000000ff>You have <b>"
                   +sts.player.basketball+"</b> basketball. You can collect more in Hit Friend game. They will help you beat your friends.</color></size>";
           }
           GUI.Box( new Rect(210*myGui.x,(10+help)*myGui.y, 100*myGui.x, 25*myGui.y),"<size="+ 20*myGui.fs +">+ "+ sts.player.basketball +"</size>" );//player items
       }
       else if (lineStuf == -3){
           if( GUI.Button(new Rect(170*myGui.x,0*myGui.y,40*myGui.x,40*myGui.y),textury[9],emptyStyle)){//info
               viewInfoWin=true;
               infoText="<size="+ 20*myGui.fs +"><color=#000000ff>You have <b>"
                   +sts.player.hophop+"</b> hophop ball. You can collect more in Hit Friend game. They will help you beat your friends.</color></size>";
           }
           GUI.Box( new Rect(210*myGui.x,(10+help)*myGui.y, 100*myGui.x, 25*myGui.y),"<size="+ 20*myGui.fs +">+ "+ sts.player.hophop +"</size>" );//player items
       }
       else if (lineStuf == -1)
       {
           if( GUI.Button(new Rect(170*myGui.x,0*myGui.y,40*myGui.x,40*myGui.y),textury[10],emptyStyle)){//info
               viewInfoWin=true;
               infoText="<size="+ 20*myGui.fs +"><color=#000000ff>You have <b>"
                   +sts.player.bowling+"</b> bowling ball. You can collect more in Hit Friend game. They will help you beat your friends.</color></size>";
           }
           GUI.Box( new Rect(210*myGui.x,(10+help)*myGui.y, 100*myGui.x, 25*myGui.y),"<size="+ 20*myGui.fs +">+ "+ sts.player.bowling +"</size>" );//player items
       }
       
		}
		
   /// <summary>
   /// Arguments are type, price, title, subtitle, a short name and quantity; buyActiveItem reads
   /// the type, the price and the quantity. Each group of four fills one grid row, and the order of
   /// the groups sets which count ownItemList shows per row.
   /// </summary>
   public virtual void setShopItems () {
	   
	   shopItems.Add(new shopItem(3,99,"+3 Ball","for hit friend","ball",3));
	   shopItems.Add(new shopItem(3,190,"+6 Ball","for hit friend","ball",6));
	   shopItems.Add(new shopItem(3,281,"+9 Ball","for hit friend","ball",9));
	   shopItems.Add(new shopItem(3,364,"+12 Ball","for hit friend","ball",12));
	   
	   shopItems.Add(new shopItem(5,99,"Bowl +3","Bowling ball +3","bowling",3));
	   shopItems.Add(new shopItem(5,190,"Bowl +7","Bowling ball +7","bowling",7));
	   shopItems.Add(new shopItem(5,281,"Bowl +11","Bowling ball +11","bowling",11));
	   shopItems.Add(new shopItem(5,364,"Bowl +15","Bowling ball +15","bowling",15));
	  	   
	   shopItems.Add(new shopItem(2,99,"Basket +3","basketball +3","basketball",3));
	   shopItems.Add(new shopItem(2,190,"Basket +6","basketball +6","basketball",6));
	   shopItems.Add(new shopItem(2,281,"Basket +9","basketball +9","basketball",9));
	   shopItems.Add(new shopItem(2,364,"Basket +12","basketball +12","basketball",12));
	   
	     shopItems.Add(new shopItem(4,198,"HopHop +3","HopHop +3","hophop",3));
	   shopItems.Add(new shopItem(4,297,"HopHop +7","HopHop +7","hophop",7));
	   shopItems.Add(new shopItem(4,396,"HopHop +11","HopHop +11","hophop",11));
	   shopItems.Add(new shopItem(4,594,"HopHop +15","HopHop +15","hophop",15));
	  	   
}
	
   public virtual void Main () {
	   
	   // Adds the ServerRequest component that OnGUI uses to report payments.
	   sr=(ServerRequest)gameObject.AddComponent(typeof(ServerRequest));
		}
}
