/*
 * When shown, the credits panel points the back button at Back and fills its scroll list with
 * scene objects found by name. It returns to the title screen on the B input.
 */
using UnityEngine;

[AddComponentMenu("UI/CreditsPanel")]
public class CreditsPanel : MonoBehaviour
{
    public AutoScroll scroll;
    public SpriteText version;
    public SpriteText gameTitle;
    public GameObject backButton;

    private UIScrollList list;
    private int length;
    
    void OnEnable()
    {
        GameManager.Instance.controller.SetSelectButtonMethod(null, string.Empty);
        GameManager.Instance.controller.SetBackButtonMethod(this, "Back");
    }
    
    void Start()
    {
        ObjectManager.Set_Active(backButton, false);

        if (version != null) { version.Text = "v" + GMBase.InstanceBase.Version; }
        if (gameTitle != null) { gameTitle.Text = GameManager.GAME; }
        
        list = scroll.list;
        length = ObjectManager.GetChildCount(list.transform);
        
        list.sceneItems = new GameObject[length];
        string name = "Container0";
        
        for (int i = 0; i < length; i++)
        {
            // Indices below ten get a zero pad, so i = 3 looks up "Container03" and i = 12 looks
            // up "Container12". GameObject.Find searches the whole scene by name.
            name = i < 10 ? "Container0" : "Container";
            
            list.sceneItems[i] =  GameObject.Find(name + i);
            list.AddItem(GameObject.Find(name + i));
        }
        
        list.OnEnable();
        scroll.canScroll = true;
    }

    void Update()
    {
        if (ControlsManager.Instance.GetB_Select())
        {
            Back();
        }
    }

    private void Back()
    {
        scroll.Reset();
        GameManager.Instance.controller.TransitionToMainMenu();
    }
}
