/*
 * Tracks which unlockable functions should be shown, by matching OpenFunction records against task
 * IDs, and reports the task that still unlocks a given function.
 */
using System.Collections.Generic;
public class OpenFunctionBusiness
{
    public List<int> FunctionControlList;

    List<OpenFunction> m_ShowFunctionList = new List<OpenFunction>();

    public List<OpenFunction> ShowFunctionList
    {
        get {
            return m_ShowFunctionList;
        }
    }

    public void AddShowFunction(int taskID)
    {
        // Takes the first record whose OpenTask equals taskID and ignores task IDs that match no
        // record.
        OpenFunction openFuntion = ViSealedXMLHashDB<OpenFunction, OpenFunctionDataCollect>.Datas.Find(a => a.OpenTask == taskID);

        if (openFuntion == null)
        {
            return;
        }
        // Each function is added only once, compared by ID, so repeated calls for the same task
        // add no duplicates.
        if (!m_ShowFunctionList.Exists(a => a.ID == openFuntion.ID))
        {
            m_ShowFunctionList.Add(openFuntion);
        }        
    }


    public void ClearShowFunctionList()
    {
        m_ShowFunctionList.Clear();
    }

    public int GetTaskID(int ID)
    {
        OpenFunction openFuntion = ViSealedXMLHashDB<OpenFunction, OpenFunctionDataCollect>.Datas.Find(a => a.ID == ID);
        if (openFuntion == null)
        {
            return -1;
        }

        // Returns -1 both when no record has this ID and when its unlocking task is already
        // finished, so callers get a task ID only while that task is still pending.
        if (Player.LocalPlayer.Property.FinishTask.Array.ContainsKey(new ViStreamInt32(openFuntion.OpenTask)))
        {
            return -1;
        }

        return openFuntion.OpenTask;
    }
}
