using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Swaps avatar icons on two button sets and stores the choice in MenuClient.iconset.
/// MenuClient.Start sets it to 0, and each ChangeImageN writes N.
/// </summary>
public class AvatarPlayer : MonoBehaviour
{
    public GameObject iconsshow;
    public GameObject avatarImageProfilePage;

    [SerializeField] public MenuClient geralclient;

    public Button button;
    public Sprite newImage;
    public Button button2;
    public Sprite newImage2;
    public Button button3;
    public Sprite newImage3;
    public Button button01;
    public Sprite newImage01;
    public Button button02;
    public Sprite newImage02;
    public Button button03;
    public Sprite newImage03;

    /// <summary>
    /// Toggles the icon picker, so two calls restore it. It reads activeInHierarchy, so under an
    /// inactive parent the read is false and the call activates it.
    /// </summary>
    public void funcao1()
    {
        iconsshow.gameObject.SetActive(!iconsshow.gameObject.activeInHierarchy);
    }

    /// <summary>
    /// If any of the four references is missing, this only logs a warning. iconsshow and
    /// geralclient must already be assigned.
    /// </summary>
    public void ChangeImage1()
    {
        // Ensure that the button and newImage are set in the Unity inspector
        if (button != null && newImage != null && button01 != null && newImage01 != null)
        {
            // Change the image of the button to the new image
            button.image.sprite = newImage;
            // Closes the picker after a choice, but only if it was open when clicked.
            iconsshow.gameObject.SetActive(!iconsshow.gameObject.activeInHierarchy);
            button01.image.sprite = newImage01;
            // Logs the previous icon before it is overwritten below.
            Debug.Log("icon: "+geralclient.iconset.ToString());
            geralclient.iconset = 1;
            Debug.Log(geralclient.iconset);
        }
        else
        {
            Debug.LogWarning("Button or newImage is not set. Make sure to assign them in the Unity inspector.");
        }
    }
    public void ChangeImage2()
    {
        // Ensure that the button and newImage are set in the Unity inspector
        if (button2 != null && newImage2 != null && button02 != null && newImage02 != null)
        {
            // Change the image of the button to the new image
            button2.image.sprite = newImage2;
            iconsshow.gameObject.SetActive(!iconsshow.gameObject.activeInHierarchy);
            button02.image.sprite = newImage02;
            geralclient.iconset = 2;
        }
        else
        {
            Debug.LogWarning("Button or newImage is not set. Make sure to assign them in the Unity inspector.");
        }
    }
    public void ChangeImage3()
    {
        // Ensure that the button and newImage are set in the Unity inspector
        if (button3 != null && newImage3 != null && button03 != null && newImage03 != null)
        {
            // Change the image of the button to the new image
            button3.image.sprite = newImage3;
            iconsshow.gameObject.SetActive(!iconsshow.gameObject.activeInHierarchy);
            button03.image.sprite = newImage03;
            geralclient.iconset = 3;
        }
        else
        {
            Debug.LogWarning("Button or newImage is not set. Make sure to assign them in the Unity inspector.");
        }
    }
}
