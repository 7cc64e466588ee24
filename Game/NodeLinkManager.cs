/*
 * Static entry points for tying one object's transform to another's.
 */
using UnityEngine;

public class NodeLinkManager :iMemoryEventInterface
{
    /// <summary>
    /// Activates both objects and adds NodeLinkMaster and NodeLinkSlave if they are missing. It
    /// then binds the two to each other and snaps the slave onto the master at once. After that,
    /// the master's LateUpdate keeps the slave in step.
    /// </summary>
    public static void LinkObject(GameObject master, GameObject slave)
    {
        if (master == null || slave == null)
            return;

        if (!master.activeSelf)
        {
            master.SetActive(true);
        }
        if (!slave.activeSelf)
        {
            slave.SetActive(true);
        }

        NodeLinkMaster masterLink = master.GetComponent<NodeLinkMaster>();
        if (masterLink == null)
        {
            masterLink = master.AddComponent<NodeLinkMaster>();
        }

        NodeLinkSlave slaveLink = slave.GetComponent<NodeLinkSlave>();
        if (slaveLink == null)
        {
            slaveLink = slave.AddComponent<NodeLinkSlave>();
        }

        masterLink.BindSlave(slaveLink);
        slaveLink.BindMaster(masterLink);

        slaveLink.Position = masterLink.Position;
        slaveLink.Rotation = masterLink.Rotation;
    }

    /// <summary>
    /// A one-off copy of world position and rotation that adds no components and makes no binding,
    /// so later movement of the master is not followed.
    /// </summary>
    public static void SyncNode(GameObject master ,GameObject slave)
    {
        if (master == null || slave == null)
            return;

        slave.transform.position = master.transform.position;
        slave.transform.rotation = master.transform.rotation;


    }



}
