/*
 * Drives the car's engine, crash, skid and background-music audio from the car's speed and the
 * static fields of d. Awake adds one looping AudioSource per engine clip, plus a skid loop and a
 * one-shot source. Each Update maps speed to a gear and a pitch factor, pitches and mixes the
 * loops through SetPitch and SetVolume, and shows or hides the objects named escape1 to escape4.
 * When the gear changes, Update starts the GearShift coroutine, and its shiftingGear flag makes
 * later frames skip the pitch work until it ends. Crash may show boing1 or boing2, which Update
 * hides about 0.3 s later through tiempo.
 */
using UnityEngine;
using System.Collections;
using System;


[Serializable]
public class SoundController60 : MonoBehaviour {
	private Car60 car;
	
	public AudioClip D;
	public float DVolume = 1f;
	
	public AudioClip E;
	public float EVolume =  1f;
	
	public AudioClip F;
	public float FVolume =  1f;
	
	public AudioClip K;
	public float KVolume =   1f;
	
	public AudioClip L;
	public float LVolume =  1f;
	
	public AudioClip crashHighSpeedSound;
	public AudioClip crashHighSpeedDanio;
	public float crashHighVolume =  1f;
	
	
	public AudioClip skidSound;
	
	public AudioClip musicaFondo;
	public AudioClip musicaNivel;
	public float BackgroundMusicVolume =  0.6f;
	
	
	private AudioSource DAudio;
	private AudioSource EAudio;
	private AudioSource FAudio;
	private AudioSource KAudio;
	private AudioSource LAudio;
	private AudioSource skidAudio;
	private AudioSource carAudio;
	
	private AudioSource backgroundMusicAS;
	
	private float carMaxSpeed = 55;
	private float gearShiftTime = 0.1f;
	private int topGear = 7;
	
	private bool shiftingGear;
	
	private int gearShiftsStarted;
	
	private int crashesStarted;
	/// <summary>
	/// Static, so every instance shares the current gear; inside the GearShift coroutine, its
	/// parameter of the same name hides this field.
	/// </summary>
	[NonSerialized]
	public static int gear;
	private int oneShotLimit = 8;
	
	private float crashTime = 0.2f;
	
	/// <summary>
	/// Each gear's pitch runs from one of these low values up to its highPitch value: gear 0 from
	/// idlePitch to highPitchFirst, gear 1 from startPitch to highPitchSecond, gear 2 from lowPitch
	/// to highPitchThird, and gear 3 and above from medPitch to highPitchFourth.
	/// </summary>
	private float idlePitch = 0.7f;
	private float startPitch = 0.85f;
	private float lowPitch = 1.17f;
	private float medPitch = 1.25f;
	
	private float highPitchFirst = 1.65f;
	private float highPitchSecond = 1.76f;
	private float highPitchThird = 1.8f;
	private float highPitchFourth = 1.86f;
	private float shiftPitch = 1.44f;
	
	private float idleFadeStartSpeed = 3;
	private float idleFadeStopSpeed = 10;
	private float idleFadeSpeedDiff = 7;
	
	private float speedFadeStartSpeed;
	private float speedFadeStopSpeed = 8;
	private float speedFadeSpeedDiff = 8;
	
	private bool soundsSet;
	
	private float inputFactor;
	
	private float prevPitchFactor;
	
	private float tiempoSon =0;
	
	private bool sonando = false;
	
	private float tiempo;

    public void Awake () {
		tiempo = 0;
		this.car = (Car60) (((Component) transform).GetComponent(typeof(Car60))); 
		
		// Scales the inspector volumes once at wake: K keeps 70% and the others 40%, so a volume
		// of 1 becomes 0.7 or 0.4. Update and SetVolume later mix within these scaled maxima.
		DVolume *= .4f;
		EVolume *= .4f;
		FVolume *= .4f;
		KVolume *= .7f;
		LVolume *= .4f;
		DAudio = (AudioSource) gameObject.AddComponent(typeof(AudioSource));
		DAudio.loop = true;
		DAudio.clip = D;
		DAudio.volume = DVolume;
		DAudio.Play();
		EAudio = (AudioSource) gameObject.AddComponent(typeof(AudioSource));
		EAudio.loop = true;
		EAudio.clip = E;
		EAudio.volume = EVolume;
		EAudio.Play();
		FAudio = (AudioSource) gameObject.AddComponent(typeof(AudioSource));
		FAudio.loop = true;
		FAudio.clip = F;
		FAudio.volume = FVolume;
		FAudio.Play();
		KAudio = (AudioSource) gameObject.AddComponent(typeof(AudioSource));
		KAudio.loop = true;
		KAudio.clip = K;
		KAudio.volume = KVolume;
		KAudio.Play();
		LAudio = (AudioSource) gameObject.AddComponent(typeof(AudioSource));
		LAudio.loop = true;
		LAudio.clip = L;
		LAudio.volume = LVolume;
		LAudio.Play();
		skidAudio = (AudioSource) gameObject.AddComponent(typeof(AudioSource));
		skidAudio.loop = true;
		skidAudio.clip = skidSound;
		// The skid loop plays from the start at zero volume; Skid only changes its volume.
		skidAudio.volume = 0;
		skidAudio.Play();
		carAudio = (AudioSource) gameObject.AddComponent(typeof(AudioSource));
		carAudio.loop = false;
		carAudio.playOnAwake = false;
		carAudio.Stop();
		// Both crash clips must be assigned, since their lengths are read here; Crash overwrites
		// crashTime again on each crash.
		crashTime = Mathf.Max(crashHighSpeedDanio.length, crashHighSpeedSound.length);
		soundsSet = false;
		idleFadeSpeedDiff = idleFadeStopSpeed - idleFadeStartSpeed;
		speedFadeSpeedDiff = speedFadeStopSpeed - speedFadeStartSpeed;
	}
	
	public void Start ()
	{
		// The level music is set up here, but Update only plays it once tiempoSon passes one
		// second.
		backgroundMusicAS = (AudioSource) gameObject.AddComponent(typeof(AudioSource));
		backgroundMusicAS.loop = true;
		backgroundMusicAS.clip = musicaNivel;
		backgroundMusicAS.volume = BackgroundMusicVolume;
		sonando = false;;
	}
	
	
	
	public void Update () {
		// Crash sets tiempo to 1.1 to start this timer. It then counts up each frame, and at 1.4,
		// about 0.3 s later, it hides both boing objects and drops back to 0, where this branch
		// stays idle.
		if(tiempo > 1){
			tiempo += Time.deltaTime;
			
			if(tiempo > 1.4){
				GameObject.Find("boing1").renderer.enabled = false;
				GameObject.Find("boing2").renderer.enabled = false;
				tiempo = 0;
			}
		}
		
		if(sonando == false){
			tiempoSon += Time.deltaTime;
			if(tiempoSon > 1){
				sonando = true;
				backgroundMusicAS.Play();
			}
		}
		// Moving d.baseMensajes on to 4 makes the switch to musicaFondo happen only once.
		if(d.baseMensajes == 3){
			backgroundMusicAS.Stop();
			backgroundMusicAS.clip = musicaFondo;
			backgroundMusicAS.Play();
			d.baseMensajes = 4;
		}
		// This runs again every frame while d.baseMensajes stays above 8; the skid source is left
		// playing.
		if(d.baseMensajes > 8){
			backgroundMusicAS.Stop();
			DAudio.Stop();
			EAudio.Stop();
			FAudio.Stop();
			KAudio.Stop();
			LAudio.Stop();
				
				
			
		}
		
		var magnitude = car.rigidbody.velocity.magnitude;
		var num2 = 0.0f;
		
		// Speed as a share of the car's velocidadMaxima, clamped to 0..1. K's volume is set from
		// it even during a gear shift, because the early return comes after.
		num2 = Mathf.Clamp01(magnitude / this.car.velocidadMaxima);
		KAudio.volume = Mathf.Lerp(0, KVolume, num2);
		if(shiftingGear)
		{
			return;
		}
		// Sinerp eases the 0..1 speed share onto 0..topGear, so gears come quickly at low speed.
		// At half speed, 7·sin(π/4) ≈ 4.95 gives gear 4 with a fraction of 0.95; at full speed it
		// gives gear 7 with a fraction of 0.
		var num3 = Sinerp(0.0f, this.topGear, num2);
		var num4 = (int) num3;
		num3 -= num4;
		var num5 = num3;
		num3 *= 0.3f;
		// The pitch factor is 30% of the gear fraction, plus up to 70% more as d.posAcelerador
		// rises. Because the pedal value is doubled and clamped, half pedal already counts in
		// full, and a negative value adds nothing. With a fraction of 0.95 this gives 0.285 with
		// no pedal and 0.95 at full pedal.
		num3 = num3 + (num5 * 0.7f) * Mathf.Clamp01(d.posAcelerador *2);
		if(num4 != gear)
		{
			// The coroutine gets the gear being left, since gear is only updated after this call.
			// Its first step runs at once and sets shiftingGear, so the following frames return
			// early.
			if(num4 > gear) 
				StartCoroutine(this.GearShift(this.prevPitchFactor, num3, gear, true));
			else 
				StartCoroutine(this.GearShift(this.prevPitchFactor, num3, gear, false));
			gear = num4;
		}
		else
		{
			float num6 = 0;
			// Example: gear 4 with a factor of 0.95 gives 1.25 + 0.61·0.95 ≈ 1.83. That is above
			// 1.51, so the four escape objects are shown.
			if(gear == 0) num6 = Mathf.Lerp(this.idlePitch, this.highPitchFirst, num3); 
			else if(gear == 1) num6 = Mathf.Lerp(this.startPitch, this.highPitchSecond, num3);
			else if(gear == 2) num6 = Mathf.Lerp(this.lowPitch, this.highPitchThird, num3);
			else num6 = Mathf.Lerp(this.medPitch, this.highPitchFourth, num3);
			if(num6 > 1.51){
				GameObject.Find("escape1").renderer.enabled = true;
				GameObject.Find("escape2").renderer.enabled = true;
				GameObject.Find("escape3").renderer.enabled = true;
				GameObject.Find("escape4").renderer.enabled = true;
			}
			else{
				GameObject.Find("escape1").renderer.enabled = false;
				GameObject.Find("escape2").renderer.enabled = false;
				GameObject.Find("escape3").renderer.enabled = false;
				GameObject.Find("escape4").renderer.enabled = false;
			}
			this.SetPitch(num6);
			this.SetVolume(num6);
		}
		this.prevPitchFactor = num3;
	}

	public float Coserp (float start, float end, float value) {
		return Mathf.Lerp(start, end, 1.0f - Mathf.Cos(value * 3.141593f * 0.5f));
	}

	/// <summary>
	/// Ease-out curve: a value of 0.5 moves sin(π/4) ≈ 71% of the way from start to end.
	/// </summary>
	public float Sinerp (float start, float end, float value) {
		return Mathf.Lerp(start, end, Mathf.Sin(value * 3.141593f * 0.5f));
	}
	
	public void SetPitch (float pitch) {
		DAudio.pitch = pitch;
		EAudio.pitch = pitch;
		FAudio.pitch = pitch;
		LAudio.pitch = pitch;
	}

	public void SetVolume (float pitch) {
		// num maps pitch from startPitch (0) to highPitchSecond (1), clamped by Lerp, so pitch 0.7
		// gives 0 and mutes D while pitch 1.83 gives 1. F then ranges over 80–100% of FVolume and
		// E over 89–100% of EVolume. Each keeps a fixed 70% or 80% share, with the rest scaled by
		// d.posAcelerador clamped to 0..1.
		var num = Mathf.Lerp(0, 1, (pitch - this.startPitch) / (this.highPitchSecond - this.startPitch));
		DAudio.volume = Mathf.Lerp(0, DVolume, num);
		var num2 = Mathf.Lerp(this.FVolume * 0.8f, this.FVolume, num);
		FAudio.volume = num2 * 0.7f + (num2 * 0.3f) * Mathf.Clamp01(d.posAcelerador);
		var num3 = Mathf.Lerp(this.EVolume * 0.89f, this.EVolume, num);
		EAudio.volume = num3 * 0.8f + (num3 * 0.2f) * Mathf.Clamp01(d.posAcelerador);
	}

	/// <summary>
	/// Runs for gearShiftTime (0.1 s), setting pitch and volume once per frame; shiftingGear holds
	/// Update off until the loop ends.
	/// </summary>
	public IEnumerator GearShift (float oldPitchFactor, float newPitchFactor, int gear, bool shiftUp) {
		shiftingGear = true;
		var num = 0.0f;
		var num2 = 0.0f;
		var num3 = 0.0f;
		if(shiftUp)
		{
			while(num < gearShiftTime)
			{
				// Going up, the old pitch factor falls to 0 over the shift, so pitch sinks toward
				// lowPitch. When leaving gear 0 it follows the highPitchFirst scale; any other
				// gear follows highPitchSecond.
				num2 = Mathf.Lerp(oldPitchFactor, 0, num / gearShiftTime);
				if(gear == 0) num3 = Mathf.Lerp(this.lowPitch, this.highPitchFirst, num2); else num3 = Mathf.Lerp(this.lowPitch, this.highPitchSecond, num2);
				this.SetPitch(num3);
				this.SetVolume(num3);
				num += Time.deltaTime;
				yield return null;
			}
		}
		else
		{
			while(num < gearShiftTime)
			{
				// Going down, pitch climbs from lowPitch 1.17 to shiftPitch 1.44 over the shift.
				num2 = Mathf.Lerp(0, 1, num / gearShiftTime);
				num3 =  Mathf.Lerp(lowPitch, shiftPitch, num2);
				this.SetPitch(num3);
				this.SetVolume(num3);
				num += Time.deltaTime;
				yield return null;
			}
		}
		shiftingGear = false;
	}

	public void Skid (bool play, float volumeFactor) {
		// Returns quietly if the skid source has not been made yet or has been destroyed.
		if(!((bool) ((UnityEngine.Object) skidAudio)))
			return;
		// A playing skid is always at least 0.6 loud: a factor of 0.2 gives 0.8, and 0.4 or more
		// gives 1.
		skidAudio.volume = play? Mathf.Clamp01(volumeFactor + 0.6f): 0;
	}

	/// <summary>
	/// Only acts while d.juego is 1 and volumeFactor is above 0.8. It gives up when more than three
	/// crashes are still sounding or the one-shot limit is passed.
	/// </summary>
	public IEnumerator Crash (float volumeFactor) {
		var aleatorio = 0;
		
		if(d.juego == 1)
		{
			if (this.crashesStarted > 3 || this.OneShotLimitReached())
				yield break;
			
		
			if(volumeFactor > 0.8)
			{
				// This is the int overload of Range, so aleatorio is 0 or 1 with equal odds.
				aleatorio = Mathf.FloorToInt(UnityEngine.Random.Range(0,2));
				if(aleatorio == 1)
				{	
					this.crashTime = this.crashHighSpeedDanio.length;
					// Volume rises from half at factor 0 to full at factor 1, then is scaled by
					// crashHighVolume and clamped: a factor of 0.9 with a volume of 1 gives 0.95.
					this.carAudio.PlayOneShot(this.crashHighSpeedSound, Mathf.Clamp01((0.5f + volumeFactor * 0.5f) * this.crashHighVolume));
					if(d.camara == 1){
						GameObject.Find("boing1").renderer.enabled = true;
						tiempo = 1.1f;
					}
				}else{
					this.crashTime = this.crashHighSpeedSound.length;
					this.carAudio.PlayOneShot(this.crashHighSpeedDanio, Mathf.Clamp01((0.5f + volumeFactor * 0.5f) * this.crashHighVolume));
					if(d.camara == 1){
						GameObject.Find("boing2").renderer.enabled = true;
						tiempo = 1.1f;
					}
				}
				// Counts this crash as sounding for crashTime seconds; this count is what the
				// limit checks above read.
				this.crashesStarted = this.crashesStarted + 1;
				yield return new WaitForSeconds(this.crashTime);
				this.crashesStarted = this.crashesStarted - 1;
			
			}
		}
		yield break;
	}
	

	public bool OneShotLimitReached () {
		// True once crashesStarted plus gearShiftsStarted is more than oneShotLimit, which is 8.
		return this.crashesStarted + this.gearShiftsStarted > this.oneShotLimit;
	}

	public void Main () {}
}
