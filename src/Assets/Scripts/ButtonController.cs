/*
 * Gives keyboard focus to the assigned TextMeshPro input field when the object starts, so typing
 * goes into it without a click.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ButtonController : MonoBehaviour
{   
    public TMP_InputField Input;

    void Start()
    {
        Input.Select();
    }

    public void Button1()
    {
  
    }

    public void Button2() {
    
      }

      public void Remove() {
        
      }

    
}
