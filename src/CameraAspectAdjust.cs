using UnityEngine;

/// <summary>
/// IPhone X 之后的分辨率【1.78 1.96】， 现有逻辑主摄像机fov 都是指定的18, 会导致人物模型变型（最大化遮罩）
/// </summary>
public class CameraAspectAdjust : MonoBehaviour {
    void Awake()
    {
        Messenger.AddListener("MainCameraChanged", OnMainCameraChanged);
    }
    
    //重设摄像机aspect
    void OnMainCameraChanged()
    {
        if(Camera.main != null)
        {
            // The 1.0f forces float division. 2436 by 1125 gives about 2.17 instead of 2. Setting
            // aspect overrides Unity's automatic value.
            Camera.main.aspect = Screen.width * 1.0f / Screen.height;
        }
    }
}
