/*
 * Animates a filled UISprite as a volume meter that steps toward random levels and does not read
 * any audio input.
 */
using UnityEngine;

[RequireComponent (typeof(UISprite))]
public class VoiceVolume : MonoBehaviour
{
    private UISprite _sprite;
    /// <summary>
    /// 变化间隔
    /// </summary>
    private float interval = 0.18f;
    /// <summary>
    /// 插值系数
    /// </summary>
    private float lerp = 0.4f;

    private float lastUpdateTime;

    private System.Random random;

    private UISprite VolumeSprite
    {
        get
        {
            if (_sprite == null)
            {
                _sprite = GetComponent<UISprite>();
            }
            return _sprite;
        }
    }

    private void OnEnable()
    {
        VolumeSprite.type = UISprite.Type.Filled;
        VolumeSprite.fillDirection = UISprite.FillDirection.Vertical;
        VolumeSprite.fillAmount = 1f;

        // Reseeded from this component's hash code on each enable.
        random = new System.Random(this.GetHashCode());
    }

    // Update is called once per frame
    void Update ()
    {
        if (Time.time > lastUpdateTime + interval)
        {
            // Next(40, 100) yields 40 to 99, so targets range from 0.40 to 0.99. Every 0.18 s the
            // fill moves 40% toward the target; for example, from 1.0 toward 0.6 it becomes 0.84.
            float tempVolume = random.Next(40, 100) / 100f;
            VolumeSprite.fillAmount = Mathf.Lerp(VolumeSprite.fillAmount, tempVolume, lerp);
            lastUpdateTime = Time.time;
        }
    }
}
