/*
 * Holds the texts for the review popup. Each field is filled from Localization.Get with a
 * ReviewReminder key whenever an instance is created, so the current language is used at that
 * time. Callers can overwrite any field before passing the context to ReviewRequestWindow.Show.
 */
using UnityEngine;

public class ReviewRequestContext
{
    private const string DEFAULT_TITLE_LOCALIZATION_KEY = "ReviewReminder.Title";
    private const string DEFAULT_MESSAGE_LOCALIZATION_KEY = "ReviewReminder.Message";
    private const string DEFAULT_RATE_LOCALIZATION_KEY = "ReviewReminder.Rate";
    private const string DEFAULT_REMIND_LOCALIZATION_KEY = "ReviewReminder.Remind";
    private const string DEFAULT_DECLINE_LOCALIZATION_KEY = "ReviewReminder.Decline";

    public string title = Localization.Get(DEFAULT_TITLE_LOCALIZATION_KEY);
    public string message = Localization.Get(DEFAULT_MESSAGE_LOCALIZATION_KEY);
    public string rate = Localization.Get(DEFAULT_RATE_LOCALIZATION_KEY);
    public string remind = Localization.Get(DEFAULT_REMIND_LOCALIZATION_KEY);
    public string decline = Localization.Get(DEFAULT_DECLINE_LOCALIZATION_KEY);

}
