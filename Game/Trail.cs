/*
 * Builds a ribbon mesh behind a moving object. Each LateUpdate splits the movement since the last
 * frame into IteratorSpan substeps, moves and turns the transform through interpolated poses so
 * Itterate can sample a section at each one, then puts the real pose back. UpdateTrail ages the
 * sections against LifeTime and turns each into a bottom and a top vertex in local space, with
 * colour and UV set by age. Start must run first, because it caches the mesh and builds fixed
 * vertex, colour, UV and triangle buffers for MaxSectionCount sections.
 */
using UnityEngine;
using UnityEngine.Events;


[RequireComponent(typeof(MeshFilter))]

[AddComponentMenu("Trail/Trail")]
public class Trail : MonoBehaviour
{

    public float Height = 2;
    public float MinDistance = 0.03f;
    public float LifeTime = 2;
    /// <summary>
    /// Simulated seconds per substep; it must be positive, because LateUpdate only leaves its loop
    /// once repeated additions of it pass Time.time.
    /// </summary>
    public float IteratorSpan = 0.01f;

    // color of effect
    public Color StartColor = Color.white;
    public Color EndColor = new Color(1, 1, 1, 0);

    /// <summary>
    /// Read once in Start to size the buffers: 300 gives 600 vertices and 299 quads, and later
    /// changes do not resize them.
    /// </summary>
    public int MaxSectionCount = 300;

    /// <summary>
    /// World units per second that each section drifts along its up direction as it ages.
    /// </summary>
    public float CentrifugalSpeed;

    private Vector3 _lastEulerAngles = Vector3.zero;

    // Last Position of the Trail on the last frame, use
    // to check if we moved since the last frame.
    private Vector3 _lastPosition = Vector3.zero;
    /// <summary>
    /// Time sampled up to so far; after each LateUpdate it sits up to one IteratorSpan past
    /// Time.time.
    /// </summary>
    private float _lastTime;
    private Vector3 _lastMovedDir = Vector3.zero;

    //Local Vars
    private Vector3 _eulerAngles = Vector3.zero;
    private TronTrailSectionList _sections = new TronTrailSectionList();
    //  Stored values for mesh creation, lets us minimize what we    
    //  save and create per loop.
    private TronTrailSection _currentSection;
    private Matrix4x4 _localSpaceTransform;
    private Mesh _mesh;
    private Vector3[] _vertices;
    private Color[] _colors;
    private Vector2[] _uv;
    private int[] _triangles;

    private MeshRenderer _meshRenderer;
    private Material _trailMaterial;

    public bool AlwaysUp;

    private static float Min(float left, float right)
    {
        return left >= right ? right : left;
    }

    private static int Min(int left, int right)
    {
        return left >= right ? right : left;
    }

    // Use this for initialization
    void Start()
    {
        MeshFilter MyFilter = base.GetComponent<MeshFilter>();
        _mesh = MyFilter.mesh;
        _meshRenderer = GetComponent<MeshRenderer>();
        _trailMaterial = _meshRenderer.material;

        _lastTime = Time.time;

        _lastPosition = transform.position;
        _lastEulerAngles = transform.eulerAngles;
        _lastMovedDir = Vector3.zero;

        _vertices = new Vector3[MaxSectionCount * 2];
        for (int i = 0; i < _vertices.Length; i++)
        {
            _vertices[i] = transform.localPosition;
        }

        _colors = new Color[MaxSectionCount * 2];
        _uv = new Vector2[MaxSectionCount * 2];

        _triangles = new int[((MaxSectionCount - 1) * 2) * 3];

        // Quad i joins sections i and i+1 with triangles (2i, 2i+1, 2i+2) and (2i+2, 2i+1, 2i+3);
        // for i = 0 these are 0,1,2 and 2,1,3.
        for (int i = 0; i < _triangles.Length / 6; i++)
        {
            _triangles[i * 6] = i * 2;
            _triangles[i * 6 + 1] = i * 2 + 1;
            _triangles[i * 6 + 2] = i * 2 + 2;

            _triangles[i * 6 + 3] = i * 2 + 2;
            _triangles[i * 6 + 4] = i * 2 + 1;
            _triangles[i * 6 + 5] = i * 2 + 3;
        }

        _sections.SetCapibility(MaxSectionCount);
    }

    void LateUpdate()
    {

        Vector3 _savePosition = transform.position;
        Vector3 _dir = (transform.position - _lastPosition);
        float _distance = _dir.magnitude;

        _dir.Normalize();

        _eulerAngles = transform.eulerAngles;

        Vector3 _lastDirForInter = _lastMovedDir;

        float deltaLastTime = Time.time - _lastTime;
        // Progress added per substep: with IteratorSpan 0.01 and 0.05 s since _lastTime, each step
        // adds 0.2 and reaches 1 after five steps; if no time has passed, the result is infinite
        // and Min clamps it to 1.
        float waitTimes = IteratorSpan / deltaLastTime;

        float progress = 0;

        Vector3 _tempPos = _lastPosition;

        while (_lastTime <= Time.time)
        {
            _lastTime += IteratorSpan;
            progress += waitTimes;
            progress = Min(progress, 1);

            _tempPos = Itterate(_lastTime, progress, _lastDirForInter, _dir, _distance);
        }

        // Itterate moved and turned the transform to sample poses, so the real pose goes back
        // before worldToLocalMatrix is read.
        transform.position = _savePosition;
        transform.eulerAngles = _eulerAngles;

        UpdateTrail(_lastTime, Time.deltaTime);

        _lastPosition = _tempPos;
        _lastEulerAngles = _eulerAngles;
    }

    void End()
    {
        ClearTrail();
    }

    public void SetTrailColor(Color color)
    {
        _trailMaterial.SetColor("_TintColor", color);
    }

    public Vector3 Itterate(float itterateTime, float progress, Vector3 oldMovedDir, Vector3 newMovedDir, float distance)
    {
        // Both points start at _lastPosition and cover distance*progress, one along the old
        // heading and one along the new, and blending them by progress as well bends the path from
        // the old heading into the new one.
        Vector3 _oldPos = _lastPosition + oldMovedDir * distance * progress;
        Vector3 _newPos = _lastPosition + newMovedDir * distance * progress;
        Vector3 _intPos = Vector3.Lerp(_oldPos, _newPos, progress);

        if (_intPos != transform.position)
        {
            _lastMovedDir = _intPos - transform.position;
            _lastMovedDir.Normalize();
        }

        transform.eulerAngles = new Vector3(Mathf.LerpAngle(_lastEulerAngles.x, _eulerAngles.x, progress), Mathf.LerpAngle(_lastEulerAngles.y, _eulerAngles.y, progress), Mathf.LerpAngle(_lastEulerAngles.z, _eulerAngles.z, progress));

        transform.position = _intPos;
        //  Check if we need a new Mesh
        if ((_lastPosition - _intPos).sqrMagnitude > MinDistance * MinDistance)
        {
            // A section is added only when the sample is more than MinDistance from the frame's
            // starting position, with both sides squared.
            TronTrailSection section = new TronTrailSection();

            section.point = _intPos;

            if (AlwaysUp)
                section.upDir = Vector3.up;
            else
                section.upDir = transform.TransformDirection(Vector3.up);

            section.time = itterateTime;

            _sections.Add(section);
        }

        return _intPos;
    }

    public void UpdateTrail(float currentTime, float deltaTime)
    {
        _mesh.Clear();
        // The cutoff is LifeTime seconds before now; at time 10 with LifeTime 2 it is 8.
        _sections.FadeOut(currentTime - LifeTime);


        if (_sections.Count < 2)
            return;

        _currentSection = _sections[0];

        _localSpaceTransform = transform.worldToLocalMatrix;

        int sectionCount = Min(_sections.Count, MaxSectionCount);

        //  First Add all the Points (each with 2 verts, up and down) at the correct position
        for (int i = 0; i < _sections.Count; i++)
        {
            _currentSection = _sections[i];

            float life = currentTime - _currentSection.time;
            float lerp = 0;

            // Section 0 keeps lerp 0, so it always gets StartColor and u = 0 whatever its age; the
            // other sections go from 0 when new to 1 at LifeTime.
            if (i != 0)
                lerp = Mathf.Clamp01(life / LifeTime);

            Vector3 upDir = _currentSection.upDir;

            // Sections hold world positions and are turned into local ones for the mesh, and both
            // vertices rise by life*CentrifugalSpeed.
            _vertices[i * 2] = _localSpaceTransform.MultiplyPoint(_currentSection.point + upDir * life * CentrifugalSpeed);
            _vertices[i * 2 + 1] = _localSpaceTransform.MultiplyPoint(_currentSection.point + upDir * (Height + life * CentrifugalSpeed));

            _uv[i * 2] = new Vector2(lerp, 0);
            _uv[i * 2 + 1] = new Vector2(lerp, 1);

            Color _col = Color.Lerp(StartColor, EndColor, lerp);
            _colors[i * 2] = _col;
            _colors[i * 2 + 1] = _col;
        }


        _mesh.vertices = _vertices;
        _mesh.colors = _colors;
        _mesh.uv = _uv;
        _mesh.triangles = _triangles;
    }

    public void ClearTrail()
    {
        // LifeTime stays 0 afterwards, so later UpdateTrail calls pass currentTime itself as the
        // FadeOut cutoff.
        LifeTime = 0;

        if (null != _mesh)
        {
            _mesh.Clear();
            _sections.Clear();
        }
    }
}

/// <summary>
/// One sampled trail point: the world position, the up direction its two vertices spread along, and
/// the sample time that gives its age.
/// </summary>
internal struct TronTrailSection
{
    public Vector3 point;
    public Vector3 upDir;
    public float time;
}
