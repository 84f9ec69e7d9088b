using UnityEngine;

/// <summary>
/// Shows the coach's message with a happy, sad or angry face for _showTime seconds.
/// </summary>
public class InstructionManager : MonoBehaviour
{
	public enum emotion
	{
		happy,
		sad,
		angry
	}

	public static InstructionManager instance;
	public GUIText _messageText;
	public GUITexture _face;
	// Faces in the order of the emotion enum.
	public Texture[] _faceTextures;
	public float _showTime = 2f;
	private float mfHideTime;

	void Awake()
	{
		instance = this;
	}

	public void sendInstructionReq(emotion mood, string message)
	{
		_messageText.text = message;
		_face.texture = _faceTextures[(int)mood];
		_messageText.gameObject.SetActive(true);
		_face.gameObject.SetActive(true);
		mfHideTime = Time.time + _showTime;
	}

	void Update()
	{
		if (_messageText.gameObject.activeSelf && Time.time >= mfHideTime)
		{
			_messageText.gameObject.SetActive(false);
			_face.gameObject.SetActive(false);
		}
	}
}
