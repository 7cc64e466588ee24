/*
 * Slave side of a transform link: it records a single master, which writes its transform. Binding
 * a new master first removes this slave from the old one. Disabling or destroying the slave takes
 * it out of its master's list.
 */
using UnityEngine;


public class NodeLinkSlave : NodeLink
{
    public bool Linked
    {
        get
        {
            return Master != null;
        }
    }

    NodeLinkMaster Master;

    public void BindMaster(NodeLinkMaster _master)
    {
        if (_master == null)
            return;

        if (Master == _master)
        {
            return;
        }

        if (Master != null)
        {
            Master.UnbindFromSlave(this);
        }

        Master = _master;
        if (!this.enabled)
        {
            this.enabled = true;
        }
    }

    public void UnbindFromMaster(NodeLinkMaster _master)
    {
        if (_master != null)
        {
            // Master is cleared before the component is disabled, so the OnDisable that follows
            // finds no master and makes no call back into the master.
            if (Master == _master)
            {
                Master = null;
                this.enabled = false;
            }
        }
    }

    void OnDisable()
    {
        if (Master != null)
        {
            Master.UnbindFromSlave(this);
            Master = null;
        }
    }

    void OnDestroy()
    {
        if (Master != null)
        {
            Master.UnbindFromSlave(this);
            Master = null;
        }
    }


}
