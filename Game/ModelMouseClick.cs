/*
 * Lets a clicked model report its ModelName through the _ClickModel delegate. On Awake, it hides
 * every pick agent listed in a CharacterConfigDataDesc on the same object.
 */
using UnityEngine;

public class ModelMouseClick : MonoBehaviour
{
	public MouseClickModel _ClickModel;
	private Animator _anim;
	private GameObject _pickAgent;
    private string _modelName;
    public string ModelName
    {
        get { return _modelName; }
        set { _modelName = value; }
    }

	public void HidePcikAgent()
	{
		if (_pickAgent != null)
		{
			_pickAgent.SetActive(false);
		}
	}

	void Awake()
	{
		_CheckPickAgent();
	}

	void _CheckPickAgent()
	{
        // Objects without the config component skip the hiding.
        CharacterConfigDataDesc configDesc = transform.GetComponent<CharacterConfigDataDesc>();

        if (configDesc == null)
        {
            return;
        }
        
        for (int i = 0; i < configDesc.PickAgents.Length; i++)
		{
            configDesc.PickAgents[i].gameObject.SetActive(false);
		}
	}

    /// <summary>
    /// Does nothing when no handler is assigned; otherwise it passes the current ModelName.
    /// </summary>
    void OnClick()
    {
        if (_ClickModel != null)
        {
            _ClickModel(_modelName);
        }
    }

    public delegate void MouseClickModel(string modelName);
}
