
/// <summary>
/// Holds the settings for one animation playback step: clip names, start time, once and cross-fade
/// modes, speed, remaining length and skill flags. The three clamped values are stored in private
/// fields and are only range-checked when assigned through their properties. The other fields are
/// public and take any value.
/// </summary>
public class ActionSequenceUnit
{
    public string ActionName = string.Empty;

    public string FullActionName = string.Empty;

    public float AnimationStartTime;

    public bool OnceMode = true;

    public bool CrossMode;

    public float AdditionParameter = float.MinValue;

    public bool StopToIdleMode = true;

    public float AnimationLenghtRemaind = cCharacterManager.ErrorCharacterAnimationLenght;

    // 是技能减速的情况，播放时间不等于原始时间，引导表现时需要以原始为基准使用
    public float AnimationSourceLenght = float.MinValue;

    public bool IsSkillAction;

    public bool IsNormalSkillAction;

    private float _CrossDuration = 0.1f;

    private float _CrossDestStartTime = 0.1f;

    private float mAnimationSpeed = 1f;

    public ActionSequenceUnit()
    {
        CrossMode = false;
        mAnimationSpeed = 1f;
    }

    public float CrossDuration
    {
        get
        {
            return this._CrossDuration;
        }
        set
        {
            // The cross-fade length is clamped to 0.01–0.99, so assigning 2 stores 0.99 and
            // assigning 0 stores 0.01. The 0.1 field default does not pass through this setter.
            this._CrossDuration = UnityEngine.Mathf.Clamp(value, 0.01f, 0.99f);
        }
    }

    public float CrossDestStartTime
    {
        get
        {
            return this._CrossDestStartTime;
        }
        set
        {
            this._CrossDestStartTime = UnityEngine.Mathf.Clamp(value, 0.01f, 0.99f);
        }
    }

    public float Speed
    {
        get
        {
            return this.mAnimationSpeed;
        }
        set
        {
            // Clamped to 0.01–10, so speed can never be zero or negative through this setter. For
            // example, 0 becomes 0.01 and 25 becomes 10.
            this.mAnimationSpeed = UnityEngine.Mathf.Clamp(value, 0.01f, 10f);
        }
    }
}
