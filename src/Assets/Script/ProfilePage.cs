/*
 * Shows the profile panel and moves it to sibling index 2, changing its draw order.
 */
using UnityEngine;

public class ProfilePage : MonoBehaviour
{
    public GameObject profile;
    public void profilepage(){
        profile.SetActive(true);
        profile.transform.SetSiblingIndex(2);
    }
}
