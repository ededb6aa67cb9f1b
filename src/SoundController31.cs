/*
 * Drives layered engine audio, skid, crash one-shots and background music for a car from its speed
 * and the shared values in d. Awake creates one looping AudioSource per engine layer plus skid and
 * one-shot sources, and Start adds the music source. Each frame Update turns speed into a gear and
 * a pitch, and a gear change starts the GearShift coroutine, which suspends Update's pitch work
 * until it ends. Crash and Skid are entry points for other components, and Update also toggles
 * renderers on objects found by name.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class SoundController31 : MonoBehaviour {

	//External components
	private Car31 car;

	//Engine sound
	[System.NonSerialized]
	public static int gear;
	
	public AudioClip D;
	public float DVolume=1;
	public AudioClip E;
	public float EVolume=1;
	public AudioClip F;
	public float FVolume=1;
	public AudioClip K;
	public float KVolume=1;
	public AudioClip L;
	public float LVolume=1;
	
	//Crash sound
	public AudioClip crashHighSpeedSound;
	public AudioClip crashHighSpeedDanio;
	public float crashHighVolume = 1;
	
	//Skid sound
	public AudioClip skidSound;

	//Background music
	public AudioClip musicaFondo;
	public AudioClip musicaNivel;
	public float BackgroundMusicVolume=0.6f;
	
	//Audio sources
	private AudioSource DAudio;
	private AudioSource EAudio;
	private AudioSource FAudio;
	private AudioSource KAudio;
	private AudioSource LAudio;
	private AudioSource skidAudio;
	private AudioSource carAudio;

	private AudioSource backgroundMusicAS;
	
	//Car stats
	private float carMaxSpeed=55f;
	
	//Reusing stuffs
	private float gearShiftTime=0.1f;
	private bool shiftingGear=false;
	private int gearShiftsStarted = 0;
	
	private int crashesStarted = 0;
	private float crashTime=0.2f;
	
	/// <summary>
	/// OneShotLimitReached is true once crashesStarted plus gearShiftsStarted exceeds this, so at
	/// 9.
	/// </summary>
	private int oneShotLimit=8;
	
	//Crossfade-related variables
	private float idleFadeStartSpeed=3;
	private float idleFadeStopSpeed=10;
	private float idleFadeSpeedDiff=7;
	
	private float speedFadeStartSpeed;
	private float speedFadeStopSpeed=8;
	/// <summary>
	/// speedFadeStartSpeed defaults to 0, so Awake sets this to 8.
	/// </summary>
	private float speedFadeSpeedDiff=8;
	
	private bool soundsSet=false;
	
	private float inputFactor=0;
	private int topGear=7;
	private float idlePitch=0.7f;
	private float startPitch=0.85f;
	private float lowPitch=1.17f;
	private float medPitch=1.25f;
	private float highPitchFirst=1.65f;
	private float highPitchSecond=1.76f;
	private float highPitchThird=1.8f;
	private float highPitchFourth=1.86f;
	private float shiftPitch=1.44f;
	private float prevPitchFactor;

	private float tiempoSon;
	private bool sonando;

	/// <summary>
	/// Timer for hiding the "boing" objects; Crash sets it to 1.1 to arm the countdown in Update,
	/// and 0 means idle.
	/// </summary>
	private float tiempo;

	public virtual void Awake () {
		tiempo = 0;
		car = (Car31)GetComponent(typeof(Car31));
		
		// Awake runs once, so these scaled values are the maximum volumes later used by SetVolume
		// and Update.
		DVolume *= 0.4f;
		EVolume *= 0.4f;
		FVolume *= 0.4f;
		KVolume *= 0.7f;
		LVolume *= 0.4f;

		// Each engine layer gets its own AudioSource and plays from the start; SetPitch and
		// SetVolume then rewrite its pitch and volume every frame.
		DAudio = (AudioSource)gameObject.AddComponent(typeof(AudioSource));
		DAudio.loop = true;
		DAudio.clip = D;
		DAudio.volume = DVolume;
		DAudio.Play();
		
		EAudio = (AudioSource)gameObject.AddComponent(typeof(AudioSource));
		EAudio.loop = true;
		EAudio.clip = E;
		EAudio.volume = EVolume;
		EAudio.Play();
		
		FAudio = (AudioSource)gameObject.AddComponent(typeof(AudioSource));
		FAudio.loop = true;
		FAudio.clip = F;
		FAudio.volume = FVolume;
		FAudio.Play();
		
		KAudio = (AudioSource)gameObject.AddComponent(typeof(AudioSource));
		KAudio.loop = true;
		KAudio.clip = K;
		KAudio.volume = KVolume;
		KAudio.Play();
		
		LAudio = (AudioSource)gameObject.AddComponent(typeof(AudioSource));
		LAudio.loop = true;
		LAudio.clip = L;
		LAudio.volume = LVolume;
		LAudio.Play();

		skidAudio = (AudioSource)gameObject.AddComponent(typeof(AudioSource));
		skidAudio.loop = true;
		skidAudio.clip = skidSound;
		skidAudio.volume = 0;
		skidAudio.Play();
		
		carAudio = (AudioSource)gameObject.AddComponent(typeof(AudioSource));
		carAudio.loop = false;
		carAudio.playOnAwake = false;
		carAudio.Stop();
		
		// Both crash clips must be assigned, since their lengths are read here.
		crashTime = Mathf.Max(crashHighSpeedDanio.length, crashHighSpeedSound.length);
		
		soundsSet = false;
		
		idleFadeSpeedDiff = idleFadeStopSpeed - idleFadeStartSpeed;
		speedFadeSpeedDiff = speedFadeStopSpeed - speedFadeStartSpeed;
	}
	
	public virtual void Start () {
	
		// Created but not played here; Update starts it once tiempoSon passes one second.
		backgroundMusicAS = (AudioSource)gameObject.AddComponent(typeof(AudioSource));
		backgroundMusicAS.loop = true;
		backgroundMusicAS.clip = musicaNivel;
		backgroundMusicAS.volume = BackgroundMusicVolume;

		sonando = false;
	}
	
	public virtual void Update () {

		// The countdown runs only while tiempo is above 1, so about 0.3 seconds after Crash sets
		// 1.1 both renderers are hidden.
		if(tiempo > 1.0f){
			tiempo += Time.deltaTime;
			if(tiempo > 1.4f){
				GameObject.Find("boing1").renderer.enabled = false;
				GameObject.Find("boing2").renderer.enabled = false;
				tiempo = 0;
			}
		}

		if(!sonando){
			tiempoSon += Time.deltaTime;
			if(tiempoSon > 1){
				sonando = true;
				backgroundMusicAS.Play();
			}
		}

		// Moving baseMensajes on to 4 makes the music switch happen only once.
		if(d.baseMensajes == 3){
			backgroundMusicAS.Stop();
			backgroundMusicAS.clip = musicaFondo;
			backgroundMusicAS.Play();
			d.baseMensajes = 4;
		}

		// Above 8 this stops the sources again every frame, while the K volume below is still
		// updated.
		if(d.baseMensajes > 8){
			backgroundMusicAS.Stop();
			DAudio.Stop();
			EAudio.Stop();
			FAudio.Stop();
			KAudio.Stop();
			LAudio.Stop();
		}

		float speed = 0;
		speed = car.rigidbody.velocity.magnitude;
		float speedFactor = Mathf.Clamp01(speed / car.velocidadMaxima);
		KAudio.volume = Mathf.Lerp(0,KVolume,speedFactor);

		// While a GearShift coroutine runs, only the K volume is updated, and prevPitchFactor
		// keeps its last value.
		if(shiftingGear){
			return ;
		}
			
		float speedGearFactor;
		
		// Sine easing gives low gears less of the speed range: speedFactor 0.5 gives sin(π/4) × 7
		// ≈ 4.95, so gear 4 with a fraction of 0.95.
		speedGearFactor= Sinerp(0,topGear,speedFactor);
		int newGear2;
		
		newGear2=(int)speedGearFactor;
		speedGearFactor-=newGear2;
		
		float spGFactorOver07;
		spGFactorOver07=speedGearFactor;
		
		// 30% of the fraction always counts, and the other 70% scales with throttle, reaching full
		// at a posAcelerador of 0.5. With 0.95 and 0.25 this gives 0.285 + 0.3325 = 0.6175.
		speedGearFactor*=0.3f;
		speedGearFactor+=spGFactorOver07*0.7f*Mathf.Clamp01(d.posAcelerador*2);
		
		float newPitch;
		// The coroutine receives the gear being left, because the field is updated only after it
		// is started.
		if(newGear2!=gear){
			if(newGear2> gear)
				StartCoroutine (GearShift(prevPitchFactor,speedGearFactor,gear,true));
			else
				StartCoroutine (GearShift(prevPitchFactor,speedGearFactor,gear,false));
			gear=newGear2;
			
		}
		else{
			newPitch=0;
			// Gears 3 and above all share the medPitch to highPitchFourth range.
			if(gear==0){
				newPitch=Mathf.Lerp(idlePitch,highPitchFirst,speedGearFactor);
			}
			else if(gear==1){
				newPitch=Mathf.Lerp(startPitch,highPitchSecond,speedGearFactor);
			}
			else if(gear==2){
				newPitch=Mathf.Lerp(lowPitch,highPitchThird,speedGearFactor);
			}
			else{
				newPitch=Mathf.Lerp(medPitch,highPitchFourth,speedGearFactor);
			}

			if(newPitch > 1.51f){
				GameObject.Find ("escape1").renderer.enabled = true;
				GameObject.Find ("escape2").renderer.enabled = true;
				GameObject.Find ("escape3").renderer.enabled = true;
				GameObject.Find ("escape4").renderer.enabled = true;
			}
			else{
				GameObject.Find ("escape1").renderer.enabled = false;
				GameObject.Find ("escape2").renderer.enabled = false;
				GameObject.Find ("escape3").renderer.enabled = false;
				GameObject.Find ("escape4").renderer.enabled = false;
			}

			SetPitch(newPitch);

			SetVolume(newPitch);
		}
		
		// The next gear shift starts its pitch ramp from this value.
		prevPitchFactor = speedGearFactor;
	}
	
	public virtual float Coserp (float start, float end, float value) {
		return Mathf.Lerp(start, end, 1.0f - Mathf.Cos(value * Mathf.PI * 0.5f));
	}
	
	/// <summary>
	/// Maps value 0 to start and 1 to end, changing fastest near 0.
	/// </summary>
	public virtual float Sinerp (float start, float end, float value) {
		return Mathf.Lerp(start, end, Mathf.Sin(value * Mathf.PI * 0.5f));
	}
	
	public virtual void SetPitch(float pitch){
		DAudio.pitch = pitch;
		EAudio.pitch = pitch;
		FAudio.pitch = pitch;
		LAudio.pitch = pitch;
	}
	
	public virtual void SetVolume(float pitch){
		// Lerp clamps its factor, so pitch 0.85 or lower gives 0 and silences D, including at
		// idlePitch 0.7. Pitch 1.3 gives 0.45 / 0.91 ≈ 0.49.
		float FadePitchFactor = Mathf.Lerp(0,1,(pitch - startPitch) / (highPitchSecond - startPitch));
		
		DAudio.volume = Mathf.Lerp(0,DVolume,FadePitchFactor);
		float mulTemp;
		mulTemp=Mathf.Lerp(FVolume*0.8f,FVolume,FadePitchFactor);

		// F keeps 70% of its volume fixed and lets throttle add the other 30%, while E splits
		// 80/20.
		FAudio.volume = mulTemp*0.7f+ mulTemp*0.3f*Mathf.Clamp01(d.posAcelerador);
		
		
		mulTemp=Mathf.Lerp(EVolume*0.89f,EVolume,FadePitchFactor);
		EAudio.volume = mulTemp*0.8f+ mulTemp*0.2f*Mathf.Clamp01(d.posAcelerador);
			
	}
	
	/// <summary>
	/// For gearShiftTime seconds an upshift lowers the pitch factor from oldPitchFactor to 0,
	/// starting at highPitchFirst if leaving gear 0 and highPitchSecond otherwise. A downshift
	/// raises pitch from lowPitch to shiftPitch. The gear parameter hides the static field.
	/// </summary>
	public virtual IEnumerator GearShift(float oldPitchFactor, float newPitchFactor, int gear, bool shiftUp) {

		shiftingGear=true;
		float timer=0;
		float pitchFactor=0;
		float newPitch=0;
		if(shiftUp){
			while(timer<gearShiftTime){
				pitchFactor=Mathf.Lerp(oldPitchFactor, 0, timer / gearShiftTime);
				
				if(gear==0){
					newPitch=Mathf.Lerp(lowPitch, highPitchFirst, pitchFactor);
				}
				else{
					newPitch=Mathf.Lerp(lowPitch, highPitchSecond, pitchFactor);
				}
				SetPitch(newPitch);
				
				
				SetVolume(newPitch);
				
				
				
				timer+=Time.deltaTime;
				yield return null;
			}
		}
		else{
			while(timer<gearShiftTime){
				pitchFactor=Mathf.Lerp(0, 1, timer / gearShiftTime);
				
				newPitch=Mathf.Lerp(lowPitch, shiftPitch, pitchFactor);
				SetPitch(newPitch);
				
				
				SetVolume(newPitch);
				
				
				
				timer+=Time.deltaTime;
				yield return null;
				
			}
		}
		shiftingGear=false;

	}
	
	public virtual void Skid(bool play, float volumeFactor) {
		if (!skidAudio)
			return;
		// A factor of 0.3 gives volume 0.9, and 0.4 or more gives full volume.
		if (play)
			skidAudio.volume =Mathf.Clamp01( volumeFactor + 0.6f);
		else
			skidAudio.volume = 0;
	}
	
	/// <summary>
	/// Plays only when d.juego is 1 and volumeFactor exceeds 0.8, so CrashController31 impacts
	/// between 0.6 and 0.8 stay silent. Volume is 0.5 + 0.5 × volumeFactor, so 0.9 gives 0.95
	/// before crashHighVolume.
	/// </summary>
	public virtual IEnumerator Crash(float volumeFactor){
		if (d.juego == 1) {
			if (crashesStarted > 3 || OneShotLimitReached ())
				yield break;
			if (volumeFactor > 0.8f) {
				int rand;
				// The int overload of Random.Range excludes its maximum, so rand is 0 or 1.
				rand = Mathf.FloorToInt (UnityEngine.Random.Range (0, 2));

				if (rand == 1) {
						crashTime = crashHighSpeedDanio.length;
						carAudio.PlayOneShot (crashHighSpeedSound, Mathf.Clamp01 ((0.5f + volumeFactor * 0.5f) * crashHighVolume));

					if (d.camara == 1) {
						GameObject.Find ("boing1").renderer.enabled = true;
						tiempo = 1.1f;
					}
				} else {
						crashTime = crashHighSpeedSound.length;
						carAudio.PlayOneShot (crashHighSpeedDanio, Mathf.Clamp01 ((0.5f + volumeFactor * 0.5f) * crashHighVolume));

					if (d.camara == 1) {
						GameObject.Find ("boing2").renderer.enabled = true;		
						tiempo = 1.1f;
					}
				}

				// Counts crashes still sounding: the count drops only after the wait, which caps
				// overlap at four together with the one-shot limit.
				crashesStarted++;
				yield return new WaitForSeconds(crashTime);
				crashesStarted--;
			}
		}
	}
	
	public virtual bool OneShotLimitReached() {
		return crashesStarted + gearShiftsStarted > oneShotLimit;
	}

	public virtual void Main(){
	}
}
