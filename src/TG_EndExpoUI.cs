/*
 * Collects an email address typed at the end of a run and appends it as one line to a text file
 * under the app's persistent data folder, then hands off to the main-menu step. The submit button
 * is wired in Awake, so submission only works once this component has woken.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public class TG_EndExpoUI : MonoBehaviour
{
    public InputField emailInputField;
    public Button submitButton;

    private void Awake()
    {
        submitButton.onClick.AddListener(_SubmitEmail);
    }

    public void _GoToMainMenu()
    {
    }

    public void _SubmitEmail()
    {
        // Only the empty string is skipped; whitespace-only text still gets written.
        if(emailInputField.text != "")
        {
            //Write the email to disk
            string persistentPath = Application.persistentDataPath;
            string proposedFiePath = persistentPath + Path.DirectorySeparatorChar + "Email" + Path.DirectorySeparatorChar;

            //Create path if not exist
            System.IO.Directory.CreateDirectory(proposedFiePath);

            //path
            string relativePath = proposedFiePath + "email.txt";

            //Let's write
            string stringContent = emailInputField.text;

            if (!File.Exists(relativePath))
            {
                using (StreamWriter writer = File.CreateText(relativePath))
                {
                    writer.WriteLine(stringContent);
                }
            }
            else
            {
                using (StreamWriter writer = File.AppendText(relativePath))
                {
                    writer.WriteLine(stringContent);
                }
            }
        }

        // Runs whether or not anything was written.
        _GoToMainMenu();
    }
}
