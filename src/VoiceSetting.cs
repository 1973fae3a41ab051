/*
 * Holds lists of clip names for damage, death, dodge, attack and fatigue voices. Each play method
 * picks one entry with RandomAt and plays it through MasterAudio at volume 1.
 */
using UnityEngine;

public class VoiceSetting : MonoBehaviour {
	//対象がダメージを受けた時
	public string[] takeDamageVoice;
	//対象がダメージで死亡した時
	public string[] deadDamageVoice;
	//対象が回避した時
	public string[] rollingVoice;
	//対象が攻撃する時
	public string[] actionVoice;
	//対象が疲れた時
	public string[] hagVoice;

	//疲れた時の音声を再生
	public void HagVoicePlay(){
		DarkTonic.MasterAudio.MasterAudio.PlaySound(hagVoice.RandomAt(), 1f);
	}
	//攻撃時の音声を再生
	public void ActionVoicePlay(){
		DarkTonic.MasterAudio.MasterAudio.PlaySound(actionVoice.RandomAt(), 1f);
	}
	//回避時の音声を再生
	public void RollingVoicePlay(){
		DarkTonic.MasterAudio.MasterAudio.PlaySound(rollingVoice.RandomAt(), 1f);
	}
	//ダメージ時の音声を再生
	public void DamageVoicePlay(string atkName){
		DarkTonic.MasterAudio.MasterAudio.PlaySound(takeDamageVoice.RandomAt(), 1f);
	}
	//死亡時の音声を再生
	public void DeadVoicePlay(){
		DarkTonic.MasterAudio.MasterAudio.PlaySound(deadDamageVoice.RandomAt(), 1f);
	}


}
