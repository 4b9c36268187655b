/*
 * Displays a tutorial step by writing a main text and a sub text into two labels.
 */
using UnityEngine;

public class TutorialView : MonoBehaviour
{
    [SerializeField] private UILabel vMainLabel = null;
    [SerializeField] private UILabel vSubLabel = null;
     
    public void onParser(string _MainText, string _SubText)
    {
        vMainLabel.text = _MainText;
        vSubLabel.text = _SubText;
        

    }

}
