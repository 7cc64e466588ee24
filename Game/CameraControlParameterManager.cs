/*
 * Lazily created singleton whose Init only forwards to CameraControlParameterContainer.Init, which
 * has an empty body.
 */
using UnityEngine;

public class CameraControlParameterManager
{
    private static CameraControlParameterManager _mInstance = null;

    public static CameraControlParameterManager Instance
    {
        get
        {
            if (_mInstance == null)
            {
                _mInstance = new CameraControlParameterManager();
            }

            return _mInstance;
        }
    }

    public void Init()
    {
        CameraControlParameterContainer.Init();
    }
}
