/*
 * Shows a single vote and records in PlayerPrefs, under "Voting - " plus VoteTitle, whether this
 * player has voted. Start shows the notification when no nonzero value is stored; otherwise it
 * hides the vote UI and shows VotedText. Voted sends the choice as an Analytics "Voting" event and
 * stores 1, so later runs treat the vote as done.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;

public class VotingManager: MonoBehaviour
{
    public string VoteTitle;
    public string VoteDescription;
    public GameObject VoteTitleText;
    public GameObject VoteDescriptionText;

    public GameObject DislikeButton;
    public GameObject NeuteralButton;
    public GameObject LikeButton;

    public GameObject VotedText;

    public GameObject VotingNotification;

    void Start()
    {
        // GetFloat returns 0 for a missing key, so 0 means not yet voted. On that path the vote
        // controls stay as set in the scene.
        if (PlayerPrefs.GetFloat("Voting - " + VoteTitle) != 0)
        {
            float Liked = PlayerPrefs.GetFloat("Voting - " + VoteTitle);
        }
        else
        {
            VotingNotification.SetActive(true);
            return;
        }
        VotingNotification.SetActive(false);
        VoteTitleText.SetActive(false);
        VoteDescriptionText.SetActive(false);

        DislikeButton.SetActive(false);
        NeuteralButton.SetActive(false);
        LikeButton.SetActive(false);

        VotedText.SetActive(true);
    }

    public void Voted(int Opinion)
    {
        // Only -1, 0 and 1 send an event. Any other value sends nothing but is still stored as a
        // vote below.
        if (Opinion == -1)
        {
            Analytics.CustomEvent("Voting", new Dictionary<string, object>
          {
            { VoteTitle, "Dislike"}
          });
        }
        else if (Opinion == 0)
        {
            Analytics.CustomEvent("Voting", new Dictionary<string, object>
              {
                { VoteTitle, "Neuteral"}
              });
        }
        else if (Opinion == 1)
        {
            Analytics.CustomEvent("Voting", new Dictionary<string, object>
          {
            { VoteTitle, "Like"}
          });
        }
        PlayerPrefs.SetFloat("Voting - " + VoteTitle, 1);
        VotingNotification.SetActive(false);
        VoteTitleText.SetActive(false);
        VoteDescriptionText.SetActive(false);

        DislikeButton.SetActive(false);
        NeuteralButton.SetActive(false);
        LikeButton.SetActive(false);

        VotedText.SetActive(true);
    }
}
