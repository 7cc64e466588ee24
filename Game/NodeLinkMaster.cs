/*
 * Master side of a transform link. It holds a list of slaves and, while enabled, copies its world
 * position and rotation onto them from LateUpdate. Binding a slave enables the component and syncs
 * it at once. Unbinding the last slave disables the component, and so does finding the list empty
 * in LateUpdate. Disabling or destroying the master tells each slave to drop it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;



public class NodeLinkMaster : NodeLink
{
    /// <summary>
    /// LateUpdate syncs only when Time.frameCount is divisible by this value. With 2, frame 10
    /// syncs and frame 11 does not, so slaves can trail by one frame.
    /// </summary>
    public static readonly uint LinkProcessRate = 2;
    List<NodeLinkSlave> Slaves;

    public void BindSlave(NodeLinkSlave _slave)
    {
        if (_slave == null)
            return;

        if (Slaves == null)
        {
            Slaves = new List<NodeLinkSlave>();
        }

        // A slave already in the list is not added a second time.
        if (!Slaves.Contains(_slave))
            Slaves.Add(_slave);
        if (!this.enabled)
        {
            this.enabled = true;
        }

        FroceSync();

    }

    /// <summary>
    /// Immediate copy to every slave, so a newly bound slave does not wait for the next sync frame.
    /// </summary>
    public void FroceSync()
    {
        if(Slaves == null)
        {
            return;
        }

        if (Slaves.Count == 0)
        {
            return;
        }

        for (int i = 0; i < Slaves.Count; i++)
        {
            Slaves[i].Position = transform.position;
            Slaves[i].Rotation = transform.rotation;
        }
    }

    public void UnbindFromSlave(NodeLinkSlave _slave)
    {
        if (Slaves != null)
        {
            if (Slaves.Count > 0)
            {
                if (Slaves.Contains(_slave))
                {
                    Slaves.Remove(_slave);
                }
            }


            if (Slaves.Count == 0)
            {
                this.enabled = false;
            }


        }
    }


    void OnDisable()
    {
        if (Slaves != null)
        {
            if (Slaves.Count > 0)
            {
                // The slave's UnbindFromMaster clears its Master before disabling itself, so its
                // OnDisable does not call back into UnbindFromSlave and the list is not changed
                // while this loop runs.
                for (int i = 0; i < Slaves.Count; i++)
                {
                    Slaves[i].UnbindFromMaster(this);
                }
                Slaves.Clear();
            }
        }
    }

    void OnDestroy()
    {
        if (Slaves != null)
        {
            if (Slaves.Count > 0)
            {
                for (int i = 0; i < Slaves.Count; i++)
                {
                    Slaves[i].UnbindFromMaster(this);
                }
                Slaves.Clear();
            }

            Slaves = null;
        }
    }

    void LateUpdate()
    {
        if (Slaves == null)
        {
            this.enabled = false;
            return;
        }

        // The component is switched off here, but SyncPosition may still run this frame; with an
        // empty list that loop does nothing.
        if (Slaves.Count == 0)
        {
            this.enabled = false;
        }

        if ((Time.frameCount % LinkProcessRate) == 0)
        {
            SyncPosition();
        }
    }

    void SyncPosition()
    {
        for (int i = 0; i < Slaves.Count; i++)
        {
            Slaves[i].Position = transform.position;
            Slaves[i].Rotation = transform.rotation;
        }
    }

}
