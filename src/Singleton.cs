/*
 * A lazily created component, kept across scene loads, that holds a device id and a logo-skip flag
 * and fits orthographic camera sizes to the screen. Instance builds a Singleton game object on
 * first access.
 */
using UnityEngine;

public class Singleton : MonoBehaviour {
	
	private static Singleton instance;
	
	//싱글톤 인스턴스를 리턴
	public static Singleton Instance
	{
		get
		{
			//instance가 null이면 새로운 객체를 생성한다.
			if(instance == null)
			{
				instance = new GameObject("Singleton").AddComponent<Singleton>();
			}
			//다른 씬으로 넘어가도 파괴되지 않고 계속 존재한다
			DontDestroyOnLoad(instance.gameObject);
			return instance;
		}
	}
	
	//어플리케이션이 종료될때 instance를 null로 만들어준다.
	public void OnApplicationQuit()
	{
		// Cleared on quit so that a later access builds a fresh object.
		instance = null;
	}

	public void SetResolution()
	{
		float targetAspectHeight = 768f / Screen.height;
		float targetAspectWidth = 1024f / Screen.width;
		// The larger ratio wins. On a 1024x768 screen both ratios are 1. On 2048x768 the width
		// ratio is 0.5 and the height ratio is 1, so the size is 1.
		float orthographicSize = targetAspectHeight > targetAspectWidth ? targetAspectHeight : targetAspectWidth;
		Camera.main.orthographicSize = orthographicSize;
		
	}
	
	void OnLevelWasLoaded()
	{
		float targetAspectHeight = 768f / Screen.height;
		float targetAspectWidth = 1024f / Screen.width;
		float orthographicSize = targetAspectHeight > targetAspectWidth ? targetAspectHeight : targetAspectWidth;
		// After a scene load every camera gets the size, not only the main camera.
		Camera[] cameras = FindObjectsOfType(typeof(Camera)) as Camera[];
		foreach (Camera c in cameras)
		{
			c.orthographicSize = orthographicSize;
		}
		
		Camera.main.orthographicSize = orthographicSize;
	}
	
	string  deviceID        = string.Empty;
	bool logoSkip = false;
	
	public string DeviceID 
	{
		get {
			return deviceID;
		}
		set {
			deviceID = value;
		}
	}
	
	public  bool LogoSkip{
		get {
			return logoSkip;
		}
		set {
			logoSkip = value;
		}
	}
}
