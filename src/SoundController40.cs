/*
 * Drives the car's engine, skid, crash and music audio. Awake creates looping sources for the five
 * engine layers and the skid clip, plus a non-looping source for crash one-shots; Start adds the
 * music source, which Update starts after one second. Each frame, Update maps car speed to a gear
 * and a fraction within it, then sets pitch and volume on the engine layers. A gear change hands
 * pitch to the GearShift coroutine, which blocks that work until it ends. Crash runs as a
 * coroutine and limits overlapping sounds through crashesStarted.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class SoundController40 : MonoBehaviour
{
	private Car40 car;
	
	public AudioClip D;
	public float DVolume = 1.0f;

	public AudioClip E;
	public float EVolume = 1.0f;

	public AudioClip F;
	public float FVolume = 1.0f;

	public AudioClip K;
	public float KVolume = 1.0f;

	public AudioClip L;
	public float LVolume = 1.0f;
	
	public AudioClip crashHighSpeedSound;
	public AudioClip crashHighSpeedDanio;
	public float crashHighVolume = 1.0f;
	public AudioClip skidSound;
	public AudioClip musicaFondo;
	public AudioClip musicaNivel;
	public float BackgroundMusicVolume = 0.6f;
	
	private AudioSource DAudio;
	private AudioSource EAudio;
	private AudioSource FAudio;
	private AudioSource KAudio;
	private AudioSource LAudio;

	private AudioSource skidAudio;
	private AudioSource carAudio;
	private AudioSource backgroundMusicAS;
	
	private float carMaxSpeed = 55.0f;
	
	private float gearShiftTime = 0.1f;
	private bool shiftingGear;
	private int gearShiftsStarted;
	private int crashesStarted;
	private float crashTime = 0.2f;
	private int oneShotLimit = 8;
	
	private float idleFadeStartSpeed = 3.0f;
	private float idleFadeStopSpeed = 10.0f;
	private float idleFadeSpeedDiff = 7.0f;

	private float speedFadeStartSpeed = 0;
	private float speedFadeStopSpeed = 8.0f;
	private float speedFadeSpeedDiff = 8.0f;

	private bool soundsSet = false;
	
	private float inputFactor;
	
	[NonSerialized]
	public static int gear;
	private int topGear = 7;
	
	private float idlePitch = 0.7f;
	private float startPitch = 0.85f;
	private float lowPitch = 1.17f;
	private float medPitch = 1.25f;
	private float highPitchFirst = 1.65f;
	private float highPitchSecond = 1.76f;
	private float highPitchThird = 1.8f;
	private float highPitchFourth = 1.86f;
	
	private float shiftPitch = 1.44f;
	
	private float prevPitchFactor;
	
	private float tiempoSon;
	private bool sonando;

	private float tiempo;
	
	public void Awake(){
		tiempo = 0;
		car = transform.GetComponent<Car40>();
		
		// Inspector volumes are scaled once here, and later lerps use the scaled values as maxima.
		DVolume*=0.4f;
		EVolume*=0.4f;
		FVolume*=0.4f;
		KVolume*=0.7f;
		LVolume*=0.4f;
		DAudio = gameObject.AddComponent<AudioSource>();
		DAudio.loop = true;
		DAudio.clip = D;
		DAudio.volume = DVolume;
		DAudio.Play();

		EAudio = gameObject.AddComponent<AudioSource>();
		EAudio.loop = true;
		EAudio.clip = E;
		EAudio.volume = EVolume;
		EAudio.Play();

		FAudio = gameObject.AddComponent<AudioSource>();
		FAudio.loop = true;
		FAudio.clip = F;
		FAudio.volume = FVolume;
		FAudio.Play();

		KAudio = gameObject.AddComponent<AudioSource>();
		KAudio.loop = true;
		KAudio.clip = K;
		KAudio.volume = KVolume;
		KAudio.Play();

		LAudio = gameObject.AddComponent<AudioSource>();
		LAudio.loop = true;
		LAudio.clip = L;
		LAudio.volume = LVolume;
		LAudio.Play();

		skidAudio = gameObject.AddComponent<AudioSource>();
		skidAudio.loop = true;
		skidAudio.clip = skidSound;
		skidAudio.volume = 0;
		skidAudio.Play();
		
		carAudio = gameObject.AddComponent<AudioSource>();
		carAudio.loop = false;
		carAudio.playOnAwake = false;
		carAudio.Stop();

		// Requires both crash clips to be assigned; replaces the initial 0.2 with the longer clip
		// length.
		crashTime = Mathf.Max(crashHighSpeedDanio.length,crashHighSpeedSound.length);

		soundsSet = false;

		idleFadeSpeedDiff = idleFadeStopSpeed-idleFadeStartSpeed;
		speedFadeSpeedDiff = speedFadeStopSpeed-speedFadeStartSpeed;
	}

	public void Start(){
    	backgroundMusicAS = gameObject.AddComponent<AudioSource>();
    	backgroundMusicAS.loop = true;
    	backgroundMusicAS.clip = musicaNivel;
    	backgroundMusicAS.volume = BackgroundMusicVolume;
		sonando = false;
    }

	public void Update () {
		// Crash sets tiempo to 1.1, so the boing overlays hide about 0.3 seconds later; at 0 the
		// timer does not advance.
		if (tiempo > 1) {
			tiempo+=Time.deltaTime;
			if (tiempo > 1.4f) {
				GameObject.Find("boing1").renderer.enabled = false;
				GameObject.Find("boing2").renderer.enabled = false;
				tiempo=0;
			}
		}
		if (!sonando) {
			tiempoSon+=Time.deltaTime;
			if (tiempoSon>1) {
				sonando=true;
				backgroundMusicAS.Play();
			}
		}
		// Value 3 swaps the music clip; writing 4 keeps this from repeating every frame.
		if (d.baseMensajes == 3) {
			backgroundMusicAS.Stop();
			backgroundMusicAS.clip = musicaFondo;
			backgroundMusicAS.Play();
			d.baseMensajes = 4;
		}
		
		// While above 8, music and all five engine layers are stopped every frame; skid is left
		// alone.
		if (d.baseMensajes > 8) {
			backgroundMusicAS.Stop();
			DAudio.Stop();
			EAudio.Stop();
			FAudio.Stop();
			KAudio.Stop();
			LAudio.Stop();
		}
		
		float carSpeed = car.rigidbody.velocity.magnitude;
		float carSpeedFactor = Mathf.Clamp01(carSpeed/car.velocidadMaxima);

		// K fades with speed alone and is set before the shift check, so it keeps updating during
		// a gear shift.
		KAudio.volume = Mathf.Lerp(0, KVolume, carSpeedFactor);
		
		if (shiftingGear) return;
		
		// Sinerp eases the speed fraction, so low gears pass quickly. Example: factor 0.5 gives
		// 7*sin(45°)≈4.95, so iGear 4 and fraction 0.95.
		float fGear = Sinerp(0, topGear, carSpeedFactor);
		int iGear = (int)fGear;
		fGear -= iGear;
		
		float fGear2 = fGear;
		// 30% of the fraction is kept, and the other 70% scales with Clamp01(d.posAcelerador*2),
		// full at 0.5; fraction 0.95 with posAcelerador 0 gives 0.285.
		fGear *= 0.3f;
		fGear += fGear2*0.7f*Mathf.Clamp01(d.posAcelerador*2);
		
		float pitch;
		
		// The coroutine gets the previous gear, not iGear, and Update skips pitch work until it
		// clears shiftingGear.
		if (iGear != gear) {
			if (iGear > gear) StartCoroutine(GearShift(prevPitchFactor, fGear, gear, true));
			else StartCoroutine(GearShift(prevPitchFactor, fGear, gear, false));
			gear = iGear;
		}
		else {
			pitch = 0;
			// Gears 3 to 6 share the medPitch to highPitchFourth range.
			if(gear==0) pitch = Mathf.Lerp(idlePitch,highPitchFirst,fGear);
			else if(gear==1) pitch = Mathf.Lerp(startPitch,highPitchSecond,fGear);
			else if(gear==2) pitch = Mathf.Lerp(lowPitch,highPitchThird,fGear);
			else pitch = Mathf.Lerp(medPitch,highPitchFourth,fGear);
			
			// The escape objects are looked up by name every frame and shown only above pitch
			// 1.51.
			if (pitch>1.51f) {
				GameObject.Find("escape1").renderer.enabled = true;
				GameObject.Find("escape2").renderer.enabled = true;
				GameObject.Find("escape3").renderer.enabled = true;
				GameObject.Find("escape4").renderer.enabled = true;
			} else {
				GameObject.Find("escape1").renderer.enabled = false;
				GameObject.Find("escape2").renderer.enabled = false;
				GameObject.Find("escape3").renderer.enabled = false;
				GameObject.Find("escape4").renderer.enabled = false;
			} 
				
			SetPitch(pitch);
			SetVolume(pitch);
		}

		// An upshift starts its pitch ramp from this stored fraction.
		prevPitchFactor = fGear;
	}
	
	public float Coserp(float start, float end, float value)
	{
		return Mathf.Lerp(start, end, 1.0f-Mathf.Cos(value*Mathf.PI*0.5f));
	}
	
	public float Sinerp(float start, float end, float value)
	{
		return Mathf.Lerp(start, end, Mathf.Sin(value * Mathf.PI * 0.5f));
	}
	
	/// <summary>
	/// K keeps its own pitch; only its volume is driven.
	/// </summary>
	public void SetPitch(float pitch)
	{
		DAudio.pitch = pitch;
		EAudio.pitch = pitch;
		FAudio.pitch = pitch;
		LAudio.pitch = pitch;
	}
	
	public void SetVolume(float pitch)
	{
		// Pitch is normalized over startPitch to highPitchSecond and Lerp clamps, so idle 0.7
		// gives 0 and 1.76 or above gives 1. Example: 1.305 gives 0.5, so D plays at half volume.
		float lerpAmt=Mathf.Lerp(0,1,(pitch-startPitch)/(highPitchSecond-startPitch));
		
		DAudio.volume=Mathf.Lerp(0, DVolume, lerpAmt);
		float Pvolume = Mathf.Lerp(FVolume*0.8f, FVolume, lerpAmt);
		// F and E keep 70% and 80% of their level whatever d.posAcelerador is; it adds the rest.
		FAudio.volume=Pvolume*0.7f+Pvolume*0.3f*Mathf.Clamp01(d.posAcelerador);
		float Nvolume = Mathf.Lerp(EVolume*0.89f, EVolume, lerpAmt);
		EAudio.volume=Nvolume*0.8f+Nvolume*0.2f*Mathf.Clamp01(d.posAcelerador);
	}
	
	public IEnumerator GearShift(float oldPitchFactor, float newPitchFactor, int gear, bool shiftUp)
	{
		// Runs for gearShiftTime seconds (0.1), setting pitch once per frame.
		shiftingGear = true;
		float timer = 0;
		float pitchFactor = 0;
		float newPitch = 0;
		
		if (shiftUp)
		{
			while(timer < gearShiftTime)
			{
			
				// An upshift sweeps pitch down from the old fraction toward lowPitch.
				pitchFactor = Mathf.Lerp(oldPitchFactor, 0, timer/gearShiftTime);
				
				if (gear == 0) newPitch = Mathf.Lerp(lowPitch, highPitchFirst, pitchFactor);
				else newPitch = Mathf.Lerp(lowPitch, highPitchSecond, pitchFactor);
				
				SetPitch(newPitch);
				SetVolume(newPitch);
			
				timer += Time.deltaTime;
				yield return null;
			}
		}
		else
		{
		
			while(timer < gearShiftTime)
			{
			
				// A downshift ramps pitch from lowPitch up to shiftPitch.
				pitchFactor = Mathf.Lerp(0, 1, timer/gearShiftTime);
				newPitch = Mathf.Lerp(lowPitch, shiftPitch, pitchFactor);
				
				SetPitch(newPitch);
				SetVolume(newPitch);
			
				timer += Time.deltaTime;
				yield return null;
			}
		}
		
		shiftingGear = false;
	}
	
	public void Skid(bool play, float volumeFactor)
	{
		if (!skidAudio) return;
		
		// Any played skid is at least 0.6 volume: volumeFactor 0.3 gives 0.9, and 0.4 or more
		// gives full volume.
		if (play) skidAudio.volume = Mathf.Clamp01(volumeFactor+0.6f);
		else skidAudio.volume = 0;
	}
	
	public IEnumerator Crash(float volumeFactor)
	{
		int c;
		// Sounds only when d.juego is 1 and volumeFactor exceeds 0.8, so hits of 0.6 to 0.8 from
		// CrashController stay silent.
		if (d.juego == 1) {
			if (crashesStarted > 3) yield break;
			if (OneShotLimitReached()) yield break;
			if (volumeFactor>0.8f) {
				// With int arguments, Range returns 0 or 1, choosing between the two clips.
				c = Mathf.FloorToInt(UnityEngine.Random.Range(0,2));
				if (c==1) {
					crashTime=crashHighSpeedDanio.length;
					// Example: volumeFactor 0.9 gives 0.95 times crashHighVolume, clamped to 1.
					carAudio.PlayOneShot(crashHighSpeedSound, Mathf.Clamp01((0.5f+volumeFactor*0.5f)*crashHighVolume));
					if (d.camara==1) {
						GameObject.Find("boing1").renderer.enabled = true;
						tiempo=1.1f;
					}
				} else  {
					crashTime=crashHighSpeedSound.length;
					carAudio.PlayOneShot(crashHighSpeedDanio, Mathf.Clamp01((0.5f+volumeFactor*0.5f)*crashHighVolume));
					if (d.camara==1) {
						GameObject.Find("boing2").renderer.enabled = true;
						tiempo=1.1f;
					}
				}
				crashesStarted++;
				// The counter stays raised while the clip plays, so at most four crashes overlap.
				yield return new WaitForSeconds(crashTime);
				crashesStarted--;
			}			
		}
	}
	
	public bool OneShotLimitReached()
	{
		// True only when the combined count is above 8, not equal to it.
		return (crashesStarted + gearShiftsStarted > oneShotLimit);
	}
}
