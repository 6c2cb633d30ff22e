/*
 * Counts goals: each time a collider named exactly BALL enters this object's trigger, the score
 * rises by one and is shown in the TextScore_1 text.
 */
using UnityEngine.UI;
using UnityEngine;

public class goal : MonoBehaviour {

    private int _score1;

    private Text _textScore_1;

    private bool _triggered;

    void Start() {
        _score1 = 0;
        _textScore_1 = GameObject.Find("TextScore_1").GetComponent<Text>();
        _triggered = false;
    }

   
    void Update() {
    }


    void updateText() {
        // Concatenating with an empty string turns the count into text, so a third goal shows 3.
        _textScore_1.text = "" + _score1;
    }


    void OnTriggerEnter(Collider other) {
        if (_triggered) {
            return;
        }

            if (other.name.Equals("BALL")) {
                print("GOALLLLLLL");
                _score1++;
                updateText();
        }
        
    }


    private void OnTriggerExit(Collider other) {
        if (!_triggered) {
            return;
        }

      
        _triggered = false;
    }
}
