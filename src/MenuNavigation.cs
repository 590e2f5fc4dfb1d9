using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// This script is used to navigate through a menu
/// </summary>
[AddComponentMenu("Utils/UI/MenuNavigation")]
public class MenuNavigation : MonoBehaviour
{
    /// <summary>
    /// Chooses whose stick and d-pad readings drive navigation; All reads the combined input from
    /// ControlsBase.InstanceBase.
    /// </summary>
    public enum PlayerInput
    {
        All,
        Player1,
        Player2,
        Player3,
        Player4,
    }

    /// <summary>
    /// Vertical and Horizontal both move along the column index of the current row; only Both
    /// changes rows.
    /// </summary>
    public enum NavDirection
    {
        Vertical,
        Horizontal,
        Both,
    }

    [System.Serializable]
    public class NavigationRow
    {
        /// <summary>
        /// Buttons of one row, indexed by column; rows may have different lengths, and ColumnMax is
        /// taken per row.
        /// </summary>
        public Transform[] columns;
    }

    [System.Serializable]
    public class RemoveableObjects
    {
        /// <summary>
        /// x is the row index and y the column index; both are truncated to int when used.
        /// </summary>
        public Vector2 btnToRemove = new Vector2(0, 0);
        /// <summary>
        /// Entries with this set are never hidden or skipped by SetupRemovableObjects.
        /// </summary>
        public bool webplayerOnly;
    }


    //Public Variables
    public PlayerInput pInput = PlayerInput.All;
    public NavDirection direction = NavDirection.Vertical;
    public bool wrapHighlight = false;
    public Transform buttonHighlight;
    public NavigationRow[] rows;

    public List<RemoveableObjects> removable = new List<RemoveableObjects>();

    //Private Variables
    private bool startedButton = false;
    private bool m_canUse = true;

    /// <summary>
    /// Last stick and d-pad readings, cached each frame so the DelayButtonChange coroutine can
    /// watch whether the stick is still held.
    /// </summary>
    private float LS_X, LS_Y, DP_X, DP_Y;

    private int mRowIndex;
    private int mColumnIndex;

    private int mTotalItems;
    /// <summary>
    /// Last in-range row passed to ColumnMax; an out-of-range row falls back to this row's length.
    /// </summary>
    private int mLastRow;

    private UIButton mButton;

    /// <summary>
    /// Grid positions (row in x, column in y) that navigation steps over; IsBadIndex compares
    /// against this list.
    /// </summary>
    private List<Vector2> mSkippedIndex = new List<Vector2>();


    //Set Variables
    public bool canUse
    {
        get { return m_canUse; }
        // Shows or hides the highlight together with the flag, so a disabled menu shows no
        // selection.
        set
        {
            m_canUse = value;
            ObjectManager.Set_Active(buttonHighlight.gameObject, m_canUse);
        }
    }

    //Return only Variables
    public int buttonPosition
    {
        get { return TableIndex; }
    }
    public int ColumnIndex
    {
        get
        {
            return mColumnIndex;
        }
    }
    public int RowIndex
    {
        get
        {
            return mRowIndex;
        }
    }
    /// <summary>
    /// Returns -1 when the row is out of range.
    /// </summary>
    public int TableIndex
    {
        get
        {
            int value = 0;
            if (RowIndex >= 0 && RowIndex <= RowMax())
            {
                // Assumes every row has the same length as the current row. Example: row 1, column
                // 2, four columns (ColumnMax 3): 1 + 2 + 3*1 = 6, the seventh button counting row
                // by row.
                value = RowIndex + ColumnIndex + (ColumnMax(RowIndex) * RowIndex);
            }
            else
            {
                value = -1;
            }
            return value;
        }
    }


    // Use this for initialization
    void Start()
    {
        // Must run first, because SetInitialPosition looks up skipped slots to choose the start
        // button.
        SetupRemovableObjects();
        SetInitialPosition();
    }

    private void SetupRemovableObjects()
    {
        // Counts every slot, hidden or not, so that a list the size of the grid can be reported as
        // hiding everything.
        for (int i = 0; i < rows.Length; i++)
        {
            mTotalItems += rows[i].columns.Length;
        }

        // This compares counts only. Duplicate entries or webplayerOnly entries are still counted.
        if (removable.Count == mTotalItems)
        {
            Debug.LogError("Everything is set to be skipped! You need at least 1 button available!!!");
            return;
        }

        for (int i = 0; i < removable.Count; i++)
        {
            int x = (int)removable[i].btnToRemove.x;
            int y = (int)removable[i].btnToRemove.y;

            // An out-of-range entry logs an error and stops processing, so later entries are not
            // applied.
            if (x > RowMax() || x < 0)
            {
                Debug.LogError("MenuNavigation: Removable Element " + i + " has an invalid row index!!!");
                return;
            }
            if (y > ColumnMax(x) || y < 0)
            {
                Debug.LogError("MenuNavigation: Removable Element " + i + " has an invalid column index!!!");
                return;
            }

            GameObject obj = null;
            if (rows[x] != null && rows[x].columns[y] != null)
            {
                obj = rows[x].columns[y].gameObject;
                if (obj != null)
                {
                    if (removable[i].webplayerOnly)
                    {
                        continue;
                    }
                    else
                    {
                        ObjectManager.Set_Active(obj, false);
                        mSkippedIndex.Add(removable[i].btnToRemove);
                    }
                }
            }
        }
    }

    public void AddRemovableObject(GameObject rObject, Vector2 index, bool webplayerOnly)
    {
        // Indexes the arrays before checking bounds, so an out-of-range index throws instead of
        // logging.
        if (rows[(int)index.x] == null || rows[(int)index.x].columns[(int)index.y] == null)
        {
            Debug.LogError("The provided index does not exist!");
            return;
        }
        if (rObject == null)
        {
            Debug.LogError("The provided GameObject is null!");
            return;
        }

        RemoveableObjects r = new RemoveableObjects();
        r.btnToRemove = index;
        r.webplayerOnly = webplayerOnly;
        removable.Add(r);

        ObjectManager.Set_Active(rObject, false);
        mSkippedIndex.Add(index);
    }

    /// <summary>
    /// Removes every matching entry from the removable list and from the skipped list, then
    /// reactivates the object.
    /// </summary>
    public void RemoveRemovableObject(GameObject rObject, Vector2 index)
    {
        if (rObject == null)
        {
            Debug.LogError("The provided GameObject is null!");
            return;
        }

        for (int i = 0; i < removable.Count; i++)
        {
            if (index.x == removable[i].btnToRemove.x && index.y == removable[i].btnToRemove.y)
            {
                removable.RemoveAt(i--);
            }
        }

        ObjectManager.Set_Active(rObject, true);
        for (int i = 0; i < mSkippedIndex.Count; i++)
        {
            if (index.x == mSkippedIndex[i].x)
            {
                if (index.y == mSkippedIndex[i].y)
                {
                    mSkippedIndex.RemoveAt(i--);
                }
            }
        }
    }

    private void SetInitialPosition()
    {
        // Falls back to (0,0) when every slot is skipped.
        Vector2 index = FindFirstValidIndex();
        mRowIndex = (int)index.x;
        mColumnIndex = (int)index.y;

        // Moves the highlight immediately so it is correct before the first Update.
        MoveHighlight(rows[mRowIndex].columns[mColumnIndex]);
    }

    /// <summary>
    /// Invokes the currents selected button
    /// </summary>
    public void InvokeCurrentButton()
    {
        Transform t = rows[mRowIndex].columns[mColumnIndex];

        UIButton b = t.GetComponent<UIButton>();
        if (b != null)
        {
            InvokeCurrentButton(b);
        }
        else
        {
            // Falls back to a child button for slots whose transform is only a container.
            UIButton b2 = t.GetComponentInChildren<UIButton>();
            if (b2 != null)
            {
                InvokeCurrentButton(b2);
            }
        }
    }

    /// <summary>
    /// Invokes the provided UIButton only if it is the currently selected button
    /// </summary>
    /// <param name="btn">The UIButton you want to invoke</param>
    public void InvokeCurrentButton(UIButton btn)
    {
        mButton = btn;
        // A disabled button is stored in mButton but not invoked.
        if (mButton != null && mButton.controlIsEnabled)
        {
            mButton.InvokeMethod();
        }
    }

    /// <summary>
    /// Retrieves the UIButton of the currently selected button
    /// </summary>
    /// <returns>The currently selected UIButtons</returns>
    public UIButton GetCurrentButton()
    {
        Transform t = rows[mRowIndex].columns[mColumnIndex];

        UIButton b = t.GetComponent<UIButton>();
        if (b != null)
        {
            return b;
        }
        else
        {
            UIButton b2 = t.GetComponentInChildren<UIButton>();
            if (b2 != null)
            {
                return b2;
            }
        }

        return null;
    }

    /// <summary>
    /// Retrieves the currently selected UIButtons Script
    /// </summary>
    /// <returns>The scriptWithMethodToInvoke of the currently selected button</returns>
    public MonoBehaviour GetCurrentButtonScript()
    {
        if (GetCurrentButton() != null)
        {
            return GetCurrentButton().scriptWithMethodToInvoke;
        }

        return null;
    }

    /// <summary>
    /// Retrieves the currently selected UIButtons methodToInvoke
    /// </summary>
    /// <returns>The methodToInvoke of the currently selected button</returns>
    public string GetCurrentButtonMethod()
    {
        if (GetCurrentButton() != null)
        {
            return GetCurrentButton().methodToInvoke;
        }

        return string.Empty;
    }

    // Update is called once per frame
    void Update()
    {
        // While disabled, no input is read and the highlight is not moved.
        if (!canUse)
        {
            return;
        }

        switch (direction)
        {
            //Up down navigation
            case NavDirection.Vertical:
                LS_Y = Get_LS_Y();
                DP_Y = Get_DP_Y();
                CheckVertical();

                // Up and Left decrease the index; Down and Right increase it.
                if (Input.GetKeyDown(KeyCode.UpArrow))
                {
                    UpdateColumn(true);
                }
                if (Input.GetKeyDown(KeyCode.DownArrow))
                {
                    UpdateColumn(false);
                }

                break;
            //Left Right navigation
            case NavDirection.Horizontal:
                LS_X = Get_LS_X();
                DP_X = Get_DP_X();
                CheckHorizontal();

                if (Input.GetKeyDown(KeyCode.LeftArrow))
                {
                    UpdateColumn(true);
                }
                if (Input.GetKeyDown(KeyCode.RightArrow))
                {
                    UpdateColumn(false);
                }
                break;

            // Both Up Down and Left Right navigation
            case NavDirection.Both:
                LS_X = Get_LS_X();
                LS_Y = Get_LS_Y();
                DP_X = Get_DP_X();
                DP_Y = Get_DP_Y();
                CheckVertical();
                CheckHorizontal();

                if (Input.GetKeyDown(KeyCode.UpArrow))
                {
                    UpdateRow(true);
                }
                if (Input.GetKeyDown(KeyCode.DownArrow))
                {
                    UpdateRow(false);
                }

                if (Input.GetKeyDown(KeyCode.LeftArrow))
                {
                    UpdateColumn(true);
                }
                if (Input.GetKeyDown(KeyCode.RightArrow))
                {
                    UpdateColumn(false);
                }
                break;
        }

        // Runs every frame so the highlight follows the index even when the coroutine changes it
        // between frames.
        MoveHighlight(rows[mRowIndex].columns[mColumnIndex]);
    }

    private void CheckHorizontal()
    {
        // 0.9 is the deflection that counts as a press. startedButton stops a new coroutine from
        // starting while one is already pending.
        if (LS_X >= 0.9f || DP_X >= 0.9f)
        {
            if (startedButton)
            {
                return;
            }

            StartCoroutine(DelayButtonChange(true));
        }
        if (LS_X <= -0.9f || DP_X <= -0.9f)
        {
            if (startedButton)
            {
                return;
            }

            StartCoroutine(DelayButtonChange(false));
        }
    }

    private void CheckVertical()
    {
        if (LS_Y >= 0.9f || DP_Y >= 0.9f)
        {
            if (startedButton)
            {
                return;
            }

            StartCoroutine(DelayButtonChange(true));
        }
        if (LS_Y <= -0.9f || DP_Y <= -0.9f)
        {
            if (startedButton)
            {
                return;
            }

            StartCoroutine(DelayButtonChange(false));
        }
    }

    public void MoveHighlight(Transform location)
    {
        // Pulls the highlight 0.01 toward the camera on z so it draws in front of the button.
        Vector3 newLocation = new Vector3(location.position.x, location.position.y, (location.position.z - 0.01f));
        buttonHighlight.position = newLocation;
    }

    /// <summary>
    /// True means a positive axis, up or right. Vertical maps it to a decrease, while Horizontal
    /// and Both's column step invert it to an increase.
    /// Vertical and Horizontal step, wait 0.1 s and end, so a stick still held starts a fresh
    /// step; Both steps again each wait. Either way holding the stick repeats about ten times a
    /// second.
    /// </summary>
    public IEnumerator DelayButtonChange(bool positive)
    {
        startedButton = true;
        switch (direction)
        {
            case NavDirection.Vertical:
                UpdateColumn(positive);

                if (positive ? LS_Y >= 0.9f || DP_Y >= 0.9f : LS_Y <= -0.9f || DP_Y <= -0.9f)
                {
                    yield return new WaitForSeconds(0.1f);
                    // Cleared after one wait, and this coroutine ends, so a fresh coroutine can
                    // start while the stick is still held.
                    startedButton = false;
                }
                break;

            case NavDirection.Horizontal:
                UpdateColumn(!positive);

                if (positive ? LS_X >= 0.9f || DP_X >= 0.9f : LS_X <= -0.9f || DP_X <= -0.9f)
                {
                    yield return new WaitForSeconds(0.1f);
                    startedButton = false;
                }
                break;

            case NavDirection.Both:
                if (positive)
                {
                    while (LS_X >= 0.9f || DP_X >= 0.9f)
                    {
                        UpdateColumn(!positive);

                        yield return new WaitForSeconds(0.1f);
                    }
                    while (LS_Y >= 0.9f || DP_Y >= 0.9f)
                    {
                        UpdateRow(positive);

                        yield return new WaitForSeconds(0.1f);
                    }
                }
                else
                {
                    while (LS_X <= -0.9f || DP_X <= -0.9f)
                    {
                        UpdateColumn(!positive);

                        yield return new WaitForSeconds(0.1f);
                    }
                    while (LS_Y <= -0.9f || DP_Y <= -0.9f)
                    {
                        UpdateRow(positive);

                        yield return new WaitForSeconds(0.1f);
                    }
                }
                startedButton = false;
                break;
        }
    }

    private void UpdateRow(bool decrease)
    {
        if (decrease)
        {
            mRowIndex--;

            CheckForValidIndex(false, decrease);
        }
        else
        {
            mRowIndex++;

            CheckForValidIndex(false, decrease);
        }
    }

    private void UpdateColumn(bool decrease)
    {
        if (decrease)
        {
            mColumnIndex--;

            CheckForValidIndex(true, decrease);
        }
        else
        {
            mColumnIndex++;

            CheckForValidIndex(true, decrease);
        }
    }

    /// <summary>
    /// Walks over skipped slots in the movement direction and applies the result to the cursor.
    /// Wrapping and clamping happen in GetNextValidIndex.
    /// </summary>
    private void CheckForValidIndex(bool column, bool decrease)
    {
        int cIndex = mColumnIndex;
        int rIndex = mRowIndex;

        Vector2 newIndex = new Vector2(0, 0);

        if (mSkippedIndex.Count > 0)
        {
            for (int i = 0; i < mSkippedIndex.Count; i++)
            {
                //Check if the index we skipped is at the current row position
                if (rIndex == mSkippedIndex[i].x)
                {
                    //Check if we are actually trying to go to a column we want to skip
                    if (cIndex == mSkippedIndex[i].y)
                    {
                        if (column)
                        {
                            newIndex = GetNextValidIndex(true, column, decrease, rIndex, cIndex);
                            cIndex = (int)newIndex.y;
                        }
                        else
                        {
                            newIndex = GetNextValidIndex(true, column, decrease, rIndex, cIndex);
                            rIndex = (int)newIndex.x;
                        }

                        // Once the target is skipped, resolving it for this entry is enough; the
                        // shared pass below is not run for it.
                        continue;
                    }
                }

                // Runs for every non-matching entry, clamping or wrapping an out-of-range index
                // even when nothing needs skipping.
                if (column)
                {
                    newIndex = GetNextValidIndex(false, column, decrease, rIndex, cIndex);
                    cIndex = (int)newIndex.y;
                }
                else
                {
                    newIndex = GetNextValidIndex(false, column, decrease, rIndex, cIndex);
                    rIndex = (int)newIndex.x;
                }
            }
        }
        else
        {
            // Without skipped slots this still clamps or wraps an index that has stepped off the
            // grid.
            if (column)
            {
                newIndex = GetNextValidIndex(false, column, decrease, rIndex, cIndex);
                cIndex = (int)newIndex.y;
            }
            else
            {
                newIndex = GetNextValidIndex(false, column, decrease, rIndex, cIndex);
                rIndex = (int)newIndex.x;
            }
        }

        mColumnIndex = cIndex;
        mRowIndex = rIndex;
    }

    /// <summary>
    /// Gets the next valid index for the button to go to.
    /// </summary>
    /// <param name="skipped">If this is being called when the next index is to be Skipped on purpose. If the next index is being skipped on accident use 'false'</param>
    /// <param name="column">If it is checking for a column update. If updating a row this should be 'false'</param>
    /// <param name="decrease">If we are decreasing the index (Left or Up for example)</param>
    /// <param name="iRow">The row index that we want to check if the next column can go to</param>
    /// <param name="iCol">The column index that we want to check if the next index is accessable. If checking a row we can just use the Row's index</param>
    /// <returns>A valid index for the next column</returns>
    private Vector2 GetNextValidIndex(bool skipped, bool column, bool decrease, int iRow, int iCol)
    {
        Vector2 validIndex = new Vector2(0, 0);

        bool done = false;
        bool wrap = false;

        //Check if we can even continue since this is BOTH vertical and horizontal controls.
        if (!column)
        {
            // A row move into a shorter row whose column does not exist steps back to the previous
            // row. Example: going down from row 0 column 3 into a row of 2 columns stays on row 0.
            if (iRow >= 0 && iRow <= RowMax())
            {
                if (iCol > ColumnMax(iRow))
                {
                    if (decrease)
                    {
                        iRow++;
                    }
                    else
                    {
                        iRow--;
                    }

                    validIndex = new Vector2(iRow, iCol);
                    //Return since we cannot go to the column we wanted to
                    return validIndex;
                }
            }
        }

        if (column && decrease)
        {
            //Are we trying to Skip the column?
            if (skipped && wrapHighlight && iCol <= 0)
            {
                iCol = ColumnMax(iRow);
            }
            //Are we trying to Skip a next index that accidently exists?
            else if (!skipped && wrapHighlight && iCol < 0)
            {
                iCol = ColumnMax(iRow);
            }

            // Scans toward 0. At 0 it either stops, returning the last valid position, or wraps to
            // the row's last column.
            for (int i = iCol; i >= 0; i--)
            {
                if (done)
                {
                    break;
                }
                if (wrap)
                {
                    //Set i to the Columns MaxValue
                    i = ColumnMax(iRow);
                    wrap = false;
                }

                if (!IsBadIndex(iRow, i))
                {
                    validIndex = new Vector2(iRow, i);
                    done = true;
                    break;
                }

                //Check if the highlight cannot go any further down. If so we'll just set it as the current index and return
                if (i <= 0 && !wrapHighlight)
                {
                    // iCol + 1 undoes the caller's decrement, leaving the cursor where it was.
                    validIndex = new Vector2(iRow, iCol + 1);
                    done = true;
                    break;
                }
                else if (i <= 0 && wrapHighlight)
                {
                    wrap = true;
                    //Set 'i' to the columns MaxValue since we arent trying to Skip it since it's 0 want that is a Skip
                    i = ColumnMax(iRow);
                }
                else
                {
                    //Go to the next iteration since we cannot do anything right now
                    continue;
                }
            }
        }
        else if (column && !decrease)
        {
            //Check if we want to skip it or not
            if (skipped && wrapHighlight && iCol >= ColumnMax(iRow))
            {
                iCol = 0;
            }
            else if (!skipped && wrapHighlight && iCol > ColumnMax(iRow))
            {
                iCol = 0;
            }
            else if (!skipped && !wrapHighlight && iCol > ColumnMax(iRow))
            {
                iCol = ColumnMax(iRow);
            }


            // The same scan upward. At the last column it stops with iCol - 1 or wraps to 0.
            for (int i = iCol; i < rows[iRow].columns.Length; i++)
            {
                if (done)
                {
                    break;
                }

                if (wrap)
                {
                    //Set i to 0
                    i = 0;
                    wrap = false;
                }

                if (!IsBadIndex(iRow, i))
                {
                    validIndex = new Vector2(iRow, i);
                    done = true;
                    break;
                }

                //Check if the highlight cannot go any further down. If so we'll just set it as the current index and return
                if (i >= ColumnMax(iRow) && !wrapHighlight)
                {
                    validIndex = new Vector2(iRow, iCol - 1);
                    done = true;
                    break;
                }
                else if (i >= ColumnMax(iRow) && wrapHighlight)
                {
                    wrap = true;
                    continue;
                }
                else
                {
                    //Go to the next iteration because we cannot do anything right now
                    continue;
                }
            }
        }
        else if (!column && decrease)
        {
            //Are we trying to Skip the Row?
            if (skipped && wrapHighlight && iRow <= 0)
            {
                iRow = RowMax();
            }
            //Are we trying to Skip a next index that accidently exists?
            else if (!skipped && wrapHighlight && iRow < 0)
            {
                iRow = RowMax();
            }

            // The row version of the downward scan, with the column held fixed.
            for (int i = iRow; i >= 0; i--)
            {
                if (done)
                {
                    break;
                }
                if (wrap)
                {
                    //Set i to the Rows Max Valuen
                    i = RowMax();
                    wrap = false;
                }

                if (!IsBadIndex(i, iCol))
                {
                    validIndex = new Vector2(i, iCol);
                    done = true;
                    break;
                }

                //Check if the highlight cannot go any further down. If so we'll just set it as the current index and return
                if (i <= 0 && !wrapHighlight)
                {
                    validIndex = new Vector2(iRow + 1, iCol);
                    done = true;
                    break;
                }
                else if (i <= 0 && wrapHighlight)
                {
                    wrap = true;
                    //Set 'i' to the Rows MaxValue since we arent trying to Skip it since it's 0 want that is a Skip
                    i = RowMax();
                }
                else
                {
                    //Go to the next iteration since we cannot do anything right now
                    continue;
                }
            }
        }
        else if (!column && !decrease)
        {
            //Check if we want to skip it or not
            if (skipped && wrapHighlight && iRow >= RowMax())
            {
                iRow = 0;
            }
            else if (!skipped && wrapHighlight && iRow > RowMax())
            {
                iRow = 0;
            }
            else if (!skipped && !wrapHighlight && iRow > RowMax())
            {
                iRow = RowMax();
            }

            for (int i = iRow; i < rows.Length; i++)
            {
                if (done)
                {
                    break;
                }

                if (wrap)
                {
                    //Set i to 0
                    i = 0;
                    wrap = false;
                }

                if (!IsBadIndex(i, iCol))
                {
                    validIndex = new Vector2(i, iCol);
                    done = true;
                    break;
                }

                //Check if the highlight cannot go any further down. If so we'll just set it as the current index and return
                if (i >= RowMax() && !wrapHighlight)
                {
                    // iRow - 1 undoes the caller's increment, leaving the cursor where it was.
                    validIndex = new Vector2(iRow - 1, iCol);
                    done = true;
                    break;
                }
                else if (i >= RowMax() && wrapHighlight)
                {
                    wrap = true;
                    continue;
                }
                else
                {
                    //Go to the next iteration because we cannot do anything right now
                    continue;
                }
            }
        }

        // (0,0) when no branch assigned, for example when the loop never ran.
        return validIndex;
    }

    /// <summary>
    /// Checks if the current column is a Bad Index
    /// </summary>
    /// <param name="row">The Rows index</param>
    /// <param name="column">The Column Index</param>
    /// <returns>if the column index is Bad or not</returns>
    private bool IsBadIndex(int row, int column)
    {
        Vector2 index = new Vector2(row, column);
        return IsBadIndex(index);
    }

    /// <summary>
    /// Checks if the current column is a Bad Index
    /// </summary>
    /// <param name="index">The Row (x) and Column (y) index</param>
    /// <returns>if the column index is Bad or not</returns>
    private bool IsBadIndex(Vector2 index)
    {
        bool value = false;

        for (int i = 0; i < mSkippedIndex.Count; i++)
        {
            if (index.x == mSkippedIndex[i].x)
            {
                if (index.y == mSkippedIndex[i].y)
                {
                    value = true;
                }
            }
        }

        return value;
    }

    /// <summary>
    /// Finds the first valid button index to start the menu with
    /// </summary>
    /// <returns>The first valid button index to go to</returns>
    private Vector2 FindFirstValidIndex()
    {
        Vector2 value = new Vector2(0, 0);
        bool found = false;

        // Scans row by row and takes the first column that is not skipped.
        for (int i = 0; i < rows.Length; i++)
        {
            if (found)
            {
                break;
            }

            for (int j = 0; j < rows[i].columns.Length; j++)
            {
                if (!IsBadIndex(i, j))
                {
                    value = new Vector2(i, j);
                    found = true;
                    break;
                }
            }
        }

        return value;
    }

    /// <summary>
    /// Resets the current indexes. Resets both
    /// </summary>
    public void Reset()
    {
        Reset(true);
    }

    /// <summary>
    /// Resets the current indexes
    /// </summary>
    /// <param name="resetBoth">If we should reset both the Row and Column Indexes</param>
    public void Reset(bool resetBoth)
    {
        // Moves only the indices, past skipped slots; the highlight follows on the next Update.
        mColumnIndex = 0;
        if (resetBoth)
        {
            mRowIndex = 0;
        }
        CheckForValidIndex(true, false);
    }

    /// <summary>
    /// Retrieves the largest column number of a current row
    /// </summary>
    /// <param name="rowIndex">The row index we want to get the largest column number of</param>
    /// <returns>The row's largest column index</returns>
    private int ColumnMax(int rowIndex)
    {
        // Out-of-range rows reuse the last valid row's length instead of throwing.
        if (rowIndex < 0 || rowIndex > RowMax())
        {
            return rows[mLastRow].columns.Length - 1;
        }

        mLastRow = rowIndex;
        return rows[rowIndex].columns.Length - 1;
    }

    /// <summary>
    /// The largest row index
    /// </summary>
    /// <returns>The largest row index</returns>
    private int RowMax()
    {
        return rows.Length - 1;
    }


    //Gets for Player Input
    private float Get_LS_X()
    {
        float value = 0.0f;
        switch (pInput)
        {
            case PlayerInput.All:
                value = ControlsBase.InstanceBase.LS_X();
                break;
            case PlayerInput.Player1:
                value = ControlsBase.InstanceBase.player1.LS_X();
                break;
            case PlayerInput.Player2:
                value = ControlsBase.InstanceBase.player2.LS_X();
                break;
            case PlayerInput.Player3:
                value = ControlsBase.InstanceBase.player3.LS_X();
                break;
            case PlayerInput.Player4:
                value = ControlsBase.InstanceBase.player4.LS_X();
                break;
        }

        return value;
    }
    private float Get_LS_Y()
    {
        float value = 0.0f;
        switch (pInput)
        {
            case PlayerInput.All:
                value = ControlsBase.InstanceBase.LS_Y();
                break;
            case PlayerInput.Player1:
                value = ControlsBase.InstanceBase.player1.LS_Y();
                break;
            case PlayerInput.Player2:
                value = ControlsBase.InstanceBase.player2.LS_Y();
                break;
            case PlayerInput.Player3:
                value = ControlsBase.InstanceBase.player3.LS_Y();
                break;
            case PlayerInput.Player4:
                value = ControlsBase.InstanceBase.player4.LS_Y();
                break;
        }

        return value;
    }

    private float Get_DP_X()
    {
        float value = 0.0f;
        switch (pInput)
        {
            case PlayerInput.All:
                value = ControlsBase.InstanceBase.DP_X();
                break;
            case PlayerInput.Player1:
                value = ControlsBase.InstanceBase.player1.DP_X();
                break;
            case PlayerInput.Player2:
                value = ControlsBase.InstanceBase.player2.DP_X();
                break;
            case PlayerInput.Player3:
                value = ControlsBase.InstanceBase.player3.DP_X();
                break;
            case PlayerInput.Player4:
                value = ControlsBase.InstanceBase.player4.DP_X();
                break;
        }

        return value;
    }
    private float Get_DP_Y()
    {
        float value = 0.0f;
        switch (pInput)
        {
            case PlayerInput.All:
                value = ControlsBase.InstanceBase.DP_Y();
                break;
            case PlayerInput.Player1:
                value = ControlsBase.InstanceBase.player1.DP_Y();
                break;
            case PlayerInput.Player2:
                value = ControlsBase.InstanceBase.player2.DP_Y();
                break;
            case PlayerInput.Player3:
                value = ControlsBase.InstanceBase.player3.DP_Y();
                break;
            case PlayerInput.Player4:
                value = ControlsBase.InstanceBase.player4.DP_Y();
                break;
        }

        return value;
    }
}
