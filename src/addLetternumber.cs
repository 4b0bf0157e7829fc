using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class addLetternumber : MonoBehaviour
{
    public int letternumberAmount; //set the amount of intals needed from the inspector

    public void setLetterNumber() { //function to send the amount to the asigned local variable holder
        // amountLetter is static, so it survives the reload and the new scene's wordBuilder Start
        // reads it.
        wordBuilder.amountLetter = letternumberAmount;
        Application.LoadLevel(Application.loadedLevel);

    }
}
