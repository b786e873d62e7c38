/*
 * Moves the home object to sibling position 2, changing its draw order.
 */
using UnityEngine;
using UnityEngine.UI;

public class HomeBtn : MonoBehaviour
{
    public GameObject homebuton;
    //BTN
    public void homeBtn0(){
        homebuton.transform.SetSiblingIndex(2);
    }
}
