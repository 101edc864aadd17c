/// <summary>
/// Loops its animation and, on start, plays one randomly chosen wraith_jack clip once at its
/// position, quieter at higher difficulty; terminate destroys its object.
/// </summary>
[System.Serializable]
public class wraithhand : UnityEngine.MonoBehaviour
{
	private UnityEngine.AudioSource jackaudio = null;

	public virtual void Start()
	{
		this.GetComponent<UnityEngine.Animation>().wrapMode = UnityEngine.WrapMode.Loop;
		jackaudio = this.gameObject.AddComponent(typeof(UnityEngine.AudioSource)) as UnityEngine.AudioSource; 

		int jacknumb = UnityEngine.Random.Range(0,5);
		jackaudio.clip = (UnityEngine.Resources.Load("Sound/wraith_jack"+jacknumb.ToString(),typeof(UnityEngine.AudioClip)) as UnityEngine.AudioClip);
		
		// Difficult 2 gives 0.4, so the clip plays at volume 0.6; Range(0,5) picks clip 0 to 4.
		float jackvol = UnityEngine.PlayerPrefs.GetInt("difficult")*0.2f;
		
		UnityEngine.AudioSource.PlayClipAtPoint(jackaudio.clip,this.transform.position,1f-jackvol);
	}

	public virtual void terminate()
	{
		UnityEngine.Object.Destroy(this.gameObject);
	}
}
