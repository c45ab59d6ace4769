/*
 * Runs an NPC conversation in the shared DialogBox. Each nonempty line of the text asset is a
 * speaker and words split at a full-width colon; speaker A shows the You portrait, any other
 * speaker the Npc one. Touching this object opens the box at the current line and claims it with
 * id, and clicks then advance Index only for the Plot whose id matches.
 */
using UnityEngine;
public class Plot : MonoBehaviour
{
    public TextAsset text;
    public Sprite You;
    public Sprite Npc;
    public int id;
    public DialogBox dialog;
    private int Index;

    private string GetLine(int index)
    {
        // The text is split again on every call. Blank lines are dropped, so indexes count only
        // nonempty lines.
        return text.text.Split('\n', System.StringSplitOptions.RemoveEmptyEntries)[index];
    }

    private int GetLength()
    {
        return text.text.Split('\n', System.StringSplitOptions.RemoveEmptyEntries).Length; 
    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        dialog.gameObject.SetActive(true);//激活对话框
        dialog.id = id;
        dialog.setShow(You, GetConSpr()[1]);
    }
    private void Update()
    {
        if (dialog.id == id)
        {
            if (dialog.isNext)
            {
                dialog.isNext = false;
                // After the last line the box hides and Index goes back to 0, so the next touch
                // starts over.
                if (Index != GetLength() - 1)
                {
                    Index++;
                }
                else
                {
                    dialog.gameObject.SetActive(false);
                    Index = 0;
                }
                if (GetConSpr()[0] == "A")
                {
                    dialog.setShow(You, GetConSpr()[1]);
                
                }
                else
                {
                    dialog.setShow(Npc, GetConSpr()[1]);
                }
            }
        }
    }
    private string[] GetConSpr()
    {
        return GetLine(Index).Split('：');
    }

}
