using UnityEngine;

/// <summary>
/// The first scene's start: creates the services once, loads the project settings from
/// Resources/ProjectConfig.json and prepares them.
/// </summary>
public class CommonScript : MonoBehaviour
{
    public static string deviceId;

    void Awake()
    {
        if (The.config)
        {
            return;
        }
        The.config = gameObject.AddComponent<ProjectConfig>();
        ProjectConfig.Deserialize(Resources.Load<TextAsset>("ProjectConfig").text, The.config);
        The.partnerSetup = new PartnerSetup(The.config.partner);
        The.campaigns = new Campaigns();
        The.progress = new Progress();
        The.rubySetup = new RubySetup();
        The.scenesLogic = new ScenesLogic();
        The.config.Prepare();
    }

    /// <summary>
    /// Keeps this device's id, made on the first start.
    /// </summary>
    public static void SetDeviceID()
    {
        deviceId = PlayerPrefs.GetString("DeviceID");
        if (deviceId == string.Empty)
        {
            deviceId = System.Guid.NewGuid().ToString("N");
            PlayerPrefs.SetString("DeviceID", deviceId);
        }
    }
}
