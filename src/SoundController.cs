using UnityEngine;

public class SoundController : MonoBehaviour {

	public AudioClip[] soundList;
	public AudioSource audioSource;

	public void SoundPlay(int num){
		audioSource.PlayOneShot(soundList[num]);
	}

	//BGMを止める
	public void CallBGMStop(){
		GameObject bgmObj = GameObject.FindWithTag("BGMObj");
		if(bgmObj != null){
			bgmObj.GetComponent<AudioSource>().Stop();
		}
	}
}
