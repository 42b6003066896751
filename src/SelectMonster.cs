/*
 * Drives a two-player monster picker built from two columns of buttons, one column per player. A
 * column normally shows only its selected button. scrolldown opens a column by showing every
 * button and sliding them downward, and a second scrolldown or a Select/Select2 pick collapses it
 * by sliding them back up. ctr and ctr2 record whether each column is open, and the two selected
 * indices keep the other player's current monster non-interactable in each column. A pick is
 * passed to GameState.setSprites with the player number.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectMonster : MonoBehaviour
{

    /// <summary>
    /// Monster buttons for player one, indexed by monster number. second is the same for player two
    /// and needs at least as many entries, since several loops index it using first.Length.
    /// </summary>
    public Button[] first;
    public Button[] second;
    /// <summary>
    /// Open buttons for each column; opening one column hides the other column's open button until
    /// it collapses again.
    /// </summary>
    public Button down1;
    public Button down2;
    public InputField in1;
    public InputField in2;
    /// <summary>
    /// Open counters: 1 means that column is expanded, and reaching 2 collapses it and resets the
    /// counter to 0.
    /// </summary>
    int ctr;
    int ctr2;
    int selectedfirst;
    int selectedsecond;
    /// <summary>
    /// Running vertical shift, restarted at staticOffset (40) before each layout pass and grown by
    /// 40 per button.
    /// </summary>
    int offset;
    int staticOffset;
    // Use this for initialization
    void Start()
    {
        ctr = 0;
        ctr2 = 0;
        staticOffset = 40;
        offset = staticOffset;

        for (int i = 0; i < first.Length; i++)
        {
            first[i].gameObject.SetActive(false);
            second[i].gameObject.SetActive(false);
        }
        // Defaults: player one starts with monster 0 and player two with monster 2, and only those
        // two buttons stay visible.
        first[0].gameObject.SetActive(true);
        selectedfirst = 0;

        second[2].gameObject.SetActive(true);
        selectedsecond = 2;

        // Each column disables the button for the other player's pick, so both players cannot hold
        // the same monster.
        first[selectedsecond].gameObject.GetComponent<Button>().interactable = false;
        second[selectedfirst].gameObject.GetComponent<Button>().interactable = false;
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Select(int x)
    {
        // Picks count only while column one is expanded; otherwise the click is ignored.
        if (ctr != 1) return;

        selectedfirst = x;
        offset = staticOffset;
        // Collapse: every button is hidden and button i moves up by 40*i (i=1 by 40, i=2 by 80),
        // undoing the downward shift from opening.
        for (int i = 0; i < first.Length; i++)
        {
            first[i].gameObject.SetActive(false);
            if (i > 0)
            {
                first[i].transform.position = new Vector3(first[i].transform.position.x, first[i].transform.position.y + offset, first[i].transform.position.z);
                offset += staticOffset;
            }
        }
        first[selectedfirst].gameObject.SetActive(true);
        ctr = 0;

        // Brings back player two's column and open button, then resets its exclusions so only
        // player one's new monster is disabled there.
        second[selectedsecond].gameObject.SetActive(true);
        down2.gameObject.SetActive(true);

        for (int i = 0; i < second.Length; i++)
        {
            second[i].gameObject.GetComponent<Button>().interactable = true;
        }
        second[selectedfirst].gameObject.GetComponent<Button>().interactable = false;
        first[selectedsecond].gameObject.GetComponent<Button>().interactable = false;

        // Player number 1 with the chosen monster index.
        GameState.setSprites(1, x);
        if (x == 0) Dbg.Trace(", PlayerGnomon: select monster purple");
        else if (x == 1) Dbg.Trace(", PlayerGnomon: select monster yellow");
        else if (x == 2) Dbg.Trace(", PlayerGnomon: select monster green");
        else if (x == 3) Dbg.Trace(", PlayerGnomon: select monster blue");
        else if (x == 4) Dbg.Trace(", PlayerGnomon: select monster black");
        else if (x == 5) Dbg.Trace(", PlayerGnomon: select monster red");
    }

    public void Select2(int x)
    {
        // Same collapse, restore and exclusion steps as Select, applied to column two.
        if (ctr2 != 1) return;

        selectedsecond = x;
        offset = staticOffset;
        for (int i = 0; i < first.Length; i++)
        {
            second[i].gameObject.SetActive(false);
            if (i > 0)
            {
                second[i].transform.position = new Vector3(second[i].transform.position.x, second[i].transform.position.y + offset, second[i].transform.position.z);
                offset += staticOffset;
            }
        }
        second[selectedsecond].gameObject.SetActive(true);
        ctr2 = 0;

        for (int i = 0; i < first.Length; i++)
        {
            first[i].gameObject.GetComponent<Button>().interactable = true;
        }
        first[selectedsecond].gameObject.GetComponent<Button>().interactable = false;
        // down1 was hidden when column two opened, so it returns once a pick is made.
        down1.gameObject.SetActive(true);

        GameState.setSprites(2, x);
        if (x == 0) Dbg.Trace(", PlayerKeyboard: select monster purple");
        else if (x == 1) Dbg.Trace(", PlayerKeyboard: select monster yellow");
        else if (x == 2) Dbg.Trace(", PlayerKeyboard: select monster green");
        else if (x == 3) Dbg.Trace(", PlayerKeyboard: select monster blue");
        else if (x == 4) Dbg.Trace(", PlayerKeyboard: select monster black");
        else if (x == 5) Dbg.Trace(", PlayerKeyboard: select monster red");
    }


    public void scrolldown(int n)
    {
        offset = staticOffset;
        // n picks the column: 1 for player one, 2 for player two; any other value does nothing.
        if (n == 1)
        {
            ctr++;
            // First press opens the column: every button is shown and enabled, and button i moves
            // down by 40*i.
            if (ctr == 1)
            {
                down2.gameObject.SetActive(false);

                for (int i = 0; i < first.Length; i++)
                {
                    first[i].gameObject.SetActive(true);
                    first[i].gameObject.GetComponent<Button>().interactable = true;
                    if (i > 0)
                    {
                        first[i].transform.position = new Vector3(first[i].transform.position.x, first[i].transform.position.y - offset, first[i].transform.position.z);
                        offset += staticOffset;
                    }
                }

                // Opening enabled every button, so player two's current monster is disabled again.
                first[selectedsecond].gameObject.GetComponent<Button>().interactable = false;
            }
            else if (ctr == 2)
            {
                // Second press collapses without a pick: down2 returns, the downward shift is
                // reversed, and the earlier choice stays selected.
                down2.gameObject.SetActive(true);
                offset = staticOffset;
                for (int i = 0; i < first.Length; i++)
                {
                    first[i].gameObject.SetActive(false);
                    if (i > 0)
                    {
                        first[i].transform.position = new Vector3(first[i].transform.position.x, first[i].transform.position.y + offset, first[i].transform.position.z);
                        offset += staticOffset;
                    }
                }
                first[selectedfirst].gameObject.SetActive(true);
                ctr = 0;
                second[selectedsecond].gameObject.SetActive(true);
            }

        }
        else if (n == 2)
        {
            ctr2++;
            if (ctr2 == 1)
            {
                // Opening column two hides player one's open button.
                down1.gameObject.SetActive(false);

                for (int i = 0; i < second.Length; i++)
                {
                    second[i].gameObject.SetActive(true);
                    second[i].gameObject.GetComponent<Button>().interactable = true;
                    if (i > 0)
                    {
                        second[i].transform.position = new Vector3(second[i].transform.position.x, second[i].transform.position.y - offset, second[i].transform.position.z);
                        offset += staticOffset;
                    }
                }

                // Player one's current monster stays disabled in this column.
                second[selectedfirst].gameObject.GetComponent<Button>().interactable = false;
            }
            else if (ctr2 == 2)
            {
                // Second press collapses column two, reversing the shift and keeping player two's
                // earlier choice.
                offset = staticOffset;
                for (int i = 0; i < second.Length; i++)
                {
                    second[i].gameObject.SetActive(false);
                    if (i > 0)
                    {
                        second[i].transform.position = new Vector3(second[i].transform.position.x, second[i].transform.position.y + offset, second[i].transform.position.z);
                        offset += staticOffset;
                    }
                }
                second[selectedsecond].gameObject.SetActive(true);
                ctr2 = 0;
                down1.gameObject.SetActive(true);
            }
        }

    }

}
