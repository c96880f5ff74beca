/*
 * Sends the feedback form as one analytics event named Feedback, with the title and description
 * joined as "title - description".
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Analytics;

public class Feedback : MonoBehaviour
{
  public Dropdown Type;
  public InputField Title;
  public InputField Description;

    public void Submit(){
        // Dropdown index 1 is filed under the problem-report key and index 0 under the update-idea
        // key; any other index sends nothing.
        if(Type.value == 1){

            string EventName = "Feedback";
            Dictionary<string, object> eventData = new Dictionary<string, object>();
            eventData.Add("Report A Problem", Title.text + " - " +Description.text);
            Analytics.CustomEvent(EventName, eventData);

        }else if(Type.value == 0){

            string EventName = "Feedback";
            Dictionary<string, object> eventData = new Dictionary<string, object>();
            eventData.Add("Update Idea", Title.text + " - " +Description.text);
            Analytics.CustomEvent(EventName, eventData);
        }
    }
}
