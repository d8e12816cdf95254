/*
 * Runs the character profile screen. It shows the saved player name, spawns the currently chosen
 * character model under PlayerPostion, and lets the user preview, buy or ad-unlock other
 * characters before saving one. Character button N maps to the item key "Player" + (N + 10), to
 * locks[N - 1] and to itemPrice[N - 1]. The saved current-player value is N + 10, and Start
 * subtracts 10 to load prefab "Players/N". For example, button "3" unlocks "Player13", saves 13,
 * and next time loads Players/3. Share points at the latest instance.
 */
using UnityEngine;
using UnityEngine.UI;

public class UserProfileData : MonoBehaviour {

	public Text nameLabel;
	public Text ageLabel;

    public Text status;
    public Text itemCost;
    public GameObject okButton;
    public GameObject buyButton;

    public GameObject PlayerPostion;
    public GameObject Player;

    private string itemName;

    /// <summary>
    /// Zero means no character button has been pressed yet; okBtnClicked then keeps the saved
    /// character.
    /// </summary>
    public int buttonNumber;

    public Material bg;
    public Material ground;

    public static UserProfileData Share;

    public int currentPlayer;

    public GameObject[] locks;
    public enum customPlayerMenuState
    {
        NONE,
        SKIN_MENU,
        SHIRT_MENU,

        BAND_MENU,
        TROUSER_MENU,

        BELT_MENU,
        HAIR_MENU,
    }
	string playerName;
	int age;

    public static customPlayerMenuState customMenuState;
    int indexOfTeam1 = 1;
    public GameObject closeBtn;
    private string[] arrayOfTeamLogo;


    Transform mainCamera;
    Vector3 camInit;
    Vector3 camFace;
    Vector3 camShirt;
    Vector3 camLegs;

    void Awake()
    {
        Share = this;
    }
	
	void Start()
    {
        mainCamera = GameObject.FindGameObjectWithTag("MainCamera").transform;

        camInit = mainCamera.transform.position;
        camFace = new Vector3(-1.5f, 8.0f, -15.0f);
        camShirt = new Vector3(-1.5f, 7.0f, -15.0f);
        camLegs = new Vector3(-1.5f, 4.0f, -15.0f);


        nameLabel.text = GameConstants.getPlayerName();

		status.text="";
        buyButton.SetActive(false);
        okButton.SetActive(true);
        GameConstants.unlockLimitedItems();

        CheckUnlockCharacters();

        int playerNumber = GameConstants.getCurrentPlayer() - 10;

        Player = Instantiate(Resources.Load("Players/"+playerNumber)) as GameObject;

        Player.transform.parent = PlayerPostion.transform;

        Player.transform.localPosition = new Vector3(0, 0, 0);

        // The 1250 scale and the 180-degree Y turn are repeated in ItemButtonClicked, so a swapped
        // model sits in exactly the same place.
        Player.transform.localScale = new Vector3(1250, 1250, 1250);

        Player.transform.localRotation=Quaternion.Euler(0,180,0);

        Animator am = Player.GetComponent<Animator>();
        am.Play("Idle");


        // Both materials take textures numbered by GroundTextures.TexturesNumber, the ground one
        // with a "g" prefix; material changes show on every renderer that shares them.
        bg.mainTexture =Instantiate( Resources.Load("Textures/" + GroundTextures.TexturesNumber)) as Texture2D;
        ground.mainTexture = Instantiate (Resources.Load("Textures/g" + GroundTextures.TexturesNumber)) as Texture2D;


    }

    void Update()
    {
    }
    public void CheckUnlockCharacters()
    {
        // Lock i belongs to item "Player" + (i + 11), which is button i + 1; each unlocked item
        // has its lock object destroyed.
        for (int i = 0; i < locks.Length; i++)
        {
            if (GameConstants.isItemUnlocked("Player" + (i + 11)))
            {
                Destroy(locks[i].gameObject);
            }
        }
    }

    public void backButtonClicked()
	{
            Instantiate(Resources.Load("Menus/MainMenu"));
            
        Destroy(transform.root.gameObject);
	}
	public void okBtnClicked()
	{
        playerName = nameLabel.text;
        // An empty name is not stored, so the name saved before stays.
        if (nameLabel.text != string.Empty)
        {
            PlayerPrefs.SetString("playerName", playerName);
        }
        else
        {
           
        }

        // Copies whatever GameConstants reports as the name into the temporary key that
        // HeaderMenuListener also writes.
        PlayerPrefs.SetString("tempPlayerName", GameConstants.getPlayerName());

        PlayerPrefs.Save();
        Debug.Log("///////////////////// " + playerName + " hhhhh " + GameConstants.getPlayerName());

        if (GameObject.FindGameObjectWithTag("Header")!= null)
        {
            GameObject.FindGameObjectWithTag("Header").GetComponent<HeaderMenuListener>().updateCoins();
        }

        if (buttonNumber != 0)
        {
            Debug.Log("///////////////////// " + buttonNumber);
            // Saves the button number plus 10, which Start turns back into the prefab number;
            // either way the screen closes one second later.
            GameConstants.saveCurrentPlayer(buttonNumber + 10);

            Invoke("backButtonClicked", 1);

        }
        else if (buttonNumber == 0)
        {
            Invoke("backButtonClicked", 1);
        }

    }
    

    public void ItemButtonClicked(GameObject buttonClicked)
    {
        // The button's GameObject name must be the character number; a non-numeric name makes
        // int.Parse throw.
        buttonNumber = int.Parse(buttonClicked.name);

        if (GameConstants.isItemUnlocked("Player" + (buttonNumber + 10)))
        {
            buyButton.SetActive(false);
            okButton.SetActive(true);
        }
        else
        {
            okButton.SetActive(false);
            buyButton.SetActive(true);
            // A locked character shows its price and the buy button instead of OK.
            itemCost.text = "" + GameConstants.itemPrice[buttonNumber - 1];
        }
        // Replaces the preview model with the pressed character's prefab, placed the same way as
        // in Start.
        Destroy(Player.gameObject);
        Player = Instantiate(Resources.Load("Players/" + buttonNumber)) as GameObject;

        Player.transform.parent = PlayerPostion.transform;

        Player.transform.localPosition = new Vector3(0, 0, 0);

        Player.transform.localScale = new Vector3(1250, 1250, 1250);

        Player.transform.localRotation = Quaternion.Euler(0, 180, 0);

        Animator am = Player.GetComponent<Animator>();
        am.Play("Idle");
    }

    void InstantiatePlayer()
    {

        GameObject Menu = Instantiate(Resources.Load("Menus/PlayerMenu")) as GameObject;
        Menu.transform.parent = transform.root.gameObject.transform;

        Menu.transform.position = new Vector3(-268.6f, -161.28f, -65.28f);

        Menu.transform.localScale = new Vector3(300, 300, 300);
    }

    public void unlockItem()
    {
        // Coins are deducted only when the balance covers the price; either way the header is
        // refreshed and the status text clears after half a second.
        if (GameConstants.getCoins() >= GameConstants.itemPrice[buttonNumber - 1])
        {
            GameConstants.updateCoins(GameConstants.getCoins() - GameConstants.itemPrice[buttonNumber - 1]);
            GameObject.FindGameObjectWithTag("Header").GetComponent<HeaderMenuListener>().updateCoins();
            GameConstants.unlockItem("Player" + (buttonNumber + 10));
            Destroy(locks[buttonNumber-1].gameObject);
            buyButton.SetActive(false);
            okButton.SetActive(true);
            status.text = "bought successfully";

        }
        else
        {
            status.text = "not enough Coins";
            GameObject.FindGameObjectWithTag("Header").GetComponent<HeaderMenuListener>().updateCoins();
        }
        Invoke("hideCoinStatusLabel", 0.5f);
    }

    void hideCoinStatusLabel()
    {
        status.text =("");
    }

    public void selectPlayer()
    {
    }
    public void UnlockAllCharacters()
    {
        IAPGameConstants.IAP_UnlockCharacters();
    }

    public void unlockItemThroughAdd()
    {
        Debug.Log(".............PPP");
        // Unlocks without charging coins, then rescans every lock the way CheckUnlockCharacters
        // does and resets the buttons from the new unlock state.
        GameConstants.unlockItem("Player" + (buttonNumber + 10));
      
        for (int i = 0; i < locks.Length; i++)
        {
            if (GameConstants.isItemUnlocked("Player" + (i + 11)))
            {
                Destroy(locks[i].gameObject);
            }
        }

        if (GameConstants.isItemUnlocked("Player" + (buttonNumber + 10)))
        {
            buyButton.SetActive(false);
            okButton.SetActive(true);
        }
        else
        {
            okButton.SetActive(false);
            buyButton.SetActive(true);
            itemCost.text = "" + GameConstants.itemPrice[buttonNumber - 1];
        }
    }

    public void WatchAddAlertDialog()
    {
        Instantiate(Resources.Load("SubMenus/UnlockCharacterDialog"));

    }

}
