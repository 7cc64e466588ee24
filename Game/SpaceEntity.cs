/*
 * A placed entity whose position and yaw are held by a PhysicsInterface and which joins the entity
 * update list through a ref node. Enable sets the ID, starts physics and points the node at this
 * object. AftStart then attaches the node, PreEnd marks the entity inactive and detaches and
 * empties the node, and AftEnd ends physics. Enable therefore has to run before AftStart, so the
 * node carries the entity when it is attached.
 */
using UnityEngine;

public class SpaceEntity : ViGeographicObject, ViEntity, ViGeographicInterface
{
  private bool _active = false;
  private ulong _ID;
  private ViTupleCaller _eventCaller = new ViTupleCaller();
  private PhysicsInterface _physics = new PhysicsInterface();
  private ViRefNode2<ViEntity> _updateAttachNode = new ViRefNode2<ViEntity>();
    
  public SpaceEntity()
  {
  }

  ~SpaceEntity()
  {
  }

  public ulong ID
  {
    get { return _ID; }
  }

  public byte Type
  {
    // Type is the top byte of the 64-bit ID: 0x0300000000000001 gives 3.
    get { return (byte)((_ID) >> 56); }
  }

  public ViTupleCaller Caller
  {
    get { return _eventCaller; }
  }

  public bool Active
  {
    get { return _active; }
  }

  public virtual string Name
  {
    get { return "NONE"; }
  }

  public PhysicsInterface Physics
  {
    get { return _physics; }
  }

  public override float BodyRadius
  {
    get { return 1; }
  }

  public override float Yaw
  {
    get { return _physics.Direction; }
    set { _physics.SetYaw(value); }
  }

  public override ViVector3 Position
  {
    get { return _physics.Position; }
    set { _physics.SetPos(value); }
  }

  public void PreStart()
  {
  }

  public void Start()
  {
  }

  public void AftStart()
  {    
    EntityUpdateList.AttachUpdate(_updateAttachNode);
  }

  public void Tick(float fDeltaTime)
  {
  }

  public void PreEnd()
  {    
    _active = false;
    _updateAttachNode.Detach();
    // The node's data is emptied after detaching, so the update list no longer refers to this
    // entity.
    _updateAttachNode.Data = null;
  }

  public void End()
  {
  }

  public void AftEnd()
  {    
    _physics.End();
  }

  /// <summary>
  /// Leaving stops any movement at the current position, while entering stops it at the given entry
  /// position.
  /// </summary>
  public virtual void OnLeaveSpace()
  {
    BreakMoveTo(Position);
  }

  public virtual void OnEnterSpace(ViVector3 pos)
  {
    BreakMoveTo(pos);
  }

  public void Enable(ulong ID)
  {
    _ID = ID;
    _physics.Start();
    _updateAttachNode.Data = this;
  }

  public void MoveTo(ViVector3 pos)
  {
    _physics.MoveTo(pos);
  }

  /// <summary>
  /// An empty path returns without reaching physics, so any movement already in progress continues.
  /// </summary>
  public void MoveTo(System.Collections.Generic.List<ViVector3> posList)
  {
    if(posList.Count==0)
        return;
    _physics.MoveTo(posList);
  }

  public void BreakMoveTo(ViVector3 pos)
  {
    _physics.BreakMoveAt(pos);
  }
}
