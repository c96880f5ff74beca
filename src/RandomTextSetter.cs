/*
 * Picks one string at random from RandomTexts for the label, on start and whenever ChangeText is
 * called.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Analytics;

public class RandomTextSetter : MonoBehaviour
{
    public List<string> RandomTexts = new List<string>();
    public Text RandomText;

    void Start(){
        ChangeText();
    }

    public void ChangeText(){
        // The int overload excludes the upper bound, so every index from 0 to Count - 1 can be
        // chosen.
        RandomText.text = RandomTexts[Random.Range(0, RandomTexts.Count)];
    }
}
