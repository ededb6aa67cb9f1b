/*
 * Plays the car's layered engine loops, skid loop, crash one-shots and background music. Awake
 * adds a looping AudioSource for each engine clip and for skids, plus a non-looping one for
 * crashes. Start adds the music source, which Update starts after one second. Each frame Update
 * turns speed into a gear and a fractional pitch factor. A gear change launches GearShift, whose
 * shiftingGear flag makes Update skip pitch work until the glide ends; otherwise Update sets pitch
 * and volume itself. Crash is started by the collision script and arms the tiempo timer, which
 * Update uses to hide the boing renderers.
 */
using UnityEngine;
using System.Collections;

public class SoundController41 : MonoBehaviour
{
	Car41 car;
	
	public AudioClip D;
	public float DVolume = 1;
	
	public AudioClip E;
	public float EVolume = 1;
	
	public AudioClip F;
	public float FVolume = 1;
	
	public AudioClip K;
	public float KVolume = 1;

	public AudioClip L;
	public float LVolume = 1;
	
	public AudioClip crashHighSpeedSound;
	public AudioClip crashHighSpeedDanio;
	public float crashHighVolume = 1;
	
	public AudioClip skidSound;

	public AudioClip musicaFondo;
	public AudioClip musicaNivel;
	public float BackgroundMusicVolume = 0.6f;
	
	AudioSource DAudio;
	AudioSource EAudio;
	AudioSource FAudio;
	AudioSource KAudio;
	AudioSource LAudio;
	AudioSource skidAudio;
	AudioSource carAudio;
	AudioSource backgroundMusicAS;
	
	//nuevas variables
	float tiempoSon=0;
	bool sonando=false;
	
	float tiempo;

	float carMaxSpeed					= 55;

	float gearShiftTime					= .1f;
	bool shiftingGear					= false;
	/// <summary>
	/// Static, so every instance shares it; Update compares it with the newly computed gear to
	/// detect a shift.
	/// </summary>
	public static int gear				= 0;
	int topGear							= 7;
	int gearShiftsStarted				= 0;
	
	int crashesStarted					= 0;
	float crashTime						= .2f;
	int oneShotLimit					= 8;
	
	float idleFadeStartSpeed			= 3;
	float idleFadeStopSpeed				= 10;
	float idleFadeSpeedDiff;
	
	float speedFadeStartSpeed			= 00;
	float speedFadeStopSpeed			= 8;
	float speedFadeSpeedDiff;
	
	bool soundsSet						= false;
	float inputFactor;
	
	float idlePitch						= .7f;
	float startPitch					= .85f;
	float lowPitch						= 1.17f;
	float medPitch						= 1.25f;
	float highPitchFirst				= 1.65f;
	float highPitchSecond				= 1.76f;
	float highPitchThird 				= 1.80f;
	float highPitchFourth 				= 1.86f;
	float shiftPitch					= 1.44f;
	float prevPitchFactor;
	
	public void Awake()
	{
	tiempo=0;
		car = (Car41)GetComponent(typeof(Car41));

		// Scaled once here; the results are the maximum volumes that later lerps aim for.
		DVolume *= .4f;
		EVolume *= .4f;
		FVolume *= .4f;
		KVolume *= .7f;
		LVolume *= .4f;
		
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
		crashTime = Mathf.Max(crashHighSpeedDanio.length,crashHighSpeedSound.length);

		soundsSet = false;

		idleFadeSpeedDiff = idleFadeStopSpeed - idleFadeStartSpeed;
		speedFadeSpeedDiff = speedFadeStopSpeed - speedFadeStartSpeed;
	}
	
	public void Start()
	{
		backgroundMusicAS = (AudioSource)gameObject.AddComponent(typeof(AudioSource));
		backgroundMusicAS.loop = true;
		backgroundMusicAS.clip = musicaNivel;
		backgroundMusicAS.volume = BackgroundMusicVolume;
		sonando=false;
	}
	
	public void Update()
	{
		// Crash sets tiempo to 1.1, so counting starts; once it passes 1.4, about 0.3 s later,
		// both boing renderers are hidden and the reset to 0 stops the count.
		if(tiempo>1)
		{
			tiempo+=Time.deltaTime;
			if(tiempo>1.4f)
			{
				GameObject.Find("boing1").renderer.enabled=false;
				GameObject.Find("boing2").renderer.enabled=false;
				tiempo=0;
			}
		}
		
		if(sonando==false)
		{
			tiempoSon+=Time.deltaTime;
			if(tiempoSon>1)
			{
				sonando=true;
				backgroundMusicAS.Play();
			}
		}
		
		// Setting the value to 4 makes this switch to musicaFondo happen only once.
		if(d.baseMensajes==3)
		{
			//si es el guardia el que start() el audio hay un problema con el gestor, la musica de nivel suena demasiado tarde
			backgroundMusicAS.Stop();
			
			backgroundMusicAS.clip = musicaFondo;
			backgroundMusicAS.Play();
			d.baseMensajes=4;
		}
		
		// Runs every frame while the value stays above 8; the skid loop is not stopped.
		if(d.baseMensajes >8)
		{
			backgroundMusicAS.Stop();
			DAudio.Stop();
			EAudio.Stop();
			FAudio.Stop();
			KAudio.Stop();
			LAudio.Stop();
		}
		
		
		float carVelocityMagnitude		= car.rigidbody.velocity.magnitude;
		
		float carSpeedFactor 			= Mathf.Clamp01(carVelocityMagnitude/ car.velocidadMaxima);
		
		// This is set before the shift check, so this layer follows speed even during a gear
		// glide.
		KAudio.volume = Mathf.Lerp(0, KVolume, carSpeedFactor);
		
		if(shiftingGear)
			return;
		
		// Example: speed factor 0.5 gives sin(π/4)·7 ≈ 4.95, so gear 4 with fraction 0.95; that
		// becomes 0.285 with the pedal released and 0.95 from half pedal upward.
		float pitchFactor = Sinerp(0, topGear, carSpeedFactor);
		int newGear = (int)pitchFactor;
		
		pitchFactor	-= newGear;
		
		float fPitchFactor	= pitchFactor;
		
		pitchFactor *= .3f;
		pitchFactor += fPitchFactor * .7f * Mathf.Clamp01(d.posAcelerador*2);
		
		// The coroutine receives the old gear, because gear is only updated afterwards.
		if(newGear != gear)
		{	
			if(newGear > gear)
				StartCoroutine(GearShift(prevPitchFactor, pitchFactor, gear, true));
			else
				StartCoroutine(GearShift(prevPitchFactor, pitchFactor, gear, false));
			
			
			
			gear = newGear;
		}else{
		
					//nuevo, para reproducir el sonido de escape
			float pitch = 0;
		
			// All gears above 2 share the same pitch range.
			if(gear == 0)
				pitch = Mathf.Lerp(idlePitch, highPitchFirst, pitchFactor);
			else if(gear == 1)
				pitch = Mathf.Lerp(startPitch, highPitchSecond, pitchFactor);
			else if(gear == 2)
				pitch = Mathf.Lerp(lowPitch,highPitchThird,pitchFactor);
			else
				pitch = Mathf.Lerp(medPitch, highPitchFourth, pitchFactor);
			
			//accedo a los elementos del sonido del escape
			if(pitch > 1.51f)
			{
				// Shown while engine pitch is above 1.51 and hidden otherwise; each object is
				// looked up by name every frame.
				GameObject.Find("escape1").renderer.enabled=true;
				GameObject.Find("escape2").renderer.enabled=true;
				GameObject.Find("escape3").renderer.enabled=true;
				GameObject.Find("escape4").renderer.enabled=true;
			}
			else
			{
				GameObject.Find("escape1").renderer.enabled=false;
				GameObject.Find("escape2").renderer.enabled=false;
				GameObject.Find("escape3").renderer.enabled=false;
				GameObject.Find("escape4").renderer.enabled=false;
			}
		
		
		
			SetPitch(pitch);
			SetVolume(pitch);
		}

		// Skipped during a shift because of the early return, so GearShift always starts from the
		// last pitch factor before it.
		prevPitchFactor = pitchFactor;
	}
	
	public virtual float Coserp (float start, float end, float value) 
	{
		// Ease-in curve: value 0.5 maps to about 0.29 of the range.
		return Mathf.Lerp(start, end, 1.0f - Mathf.Cos(value * Mathf.PI * 0.5f));
	}
	
	public virtual float Sinerp (float start, float end, float value) 
	{
		// Ease-out curve: with 7 gears, gear 1 is reached at a speed factor of about 0.09, so low
		// gears cover short speed spans.
		return Mathf.Lerp(start, end, Mathf.Sin(value * Mathf.PI * 0.5f));
	}
	
	public virtual void SetPitch(float pitch)
	{
		// KAudio is excluded; its pitch never changes and only its volume tracks speed.
		DAudio.pitch = pitch;
		EAudio.pitch = pitch;
		FAudio.pitch = pitch;
		LAudio.pitch = pitch;
	}
	
	public virtual void SetVolume(float pitch)
	{
		// Lerp clamps its fraction, so idle pitch 0.7 gives 0, and pitch 1.305 gives 0.5.
		float volumeFactor = Mathf.Lerp(0, 1, (pitch - startPitch)/(highPitchSecond - startPitch));
		
		DAudio.volume = Mathf.Lerp(0, DVolume, volumeFactor);
		
		float t = Mathf.Lerp(FVolume*.8f, FVolume, volumeFactor);
		// 70% of this layer is fixed and 30% follows the accelerator.
		FAudio.volume = t * .7f + (t * .3f) * Mathf.Clamp01(d.posAcelerador);
		
		float s = Mathf.Lerp(EVolume*.89f, EVolume, volumeFactor);
		EAudio.volume = s * .8f + (s * .2f) * Mathf.Clamp01(d.posAcelerador);
	}
	
	public virtual IEnumerator GearShift(float oldPitchFactor, float newPitchFactor, int gear, bool shiftUp)
	{
		// Update checks this flag and makes no pitch or volume changes until the loop below ends.
		shiftingGear = true;
		
		float timer = 0;
		float pitchFactor 	= 0;
		float newPitch 		= 0;
		
		// Over gearShiftTime (0.1 s), an upshift glides pitch down toward lowPitch, while a
		// downshift rises from lowPitch to shiftPitch.
		if(shiftUp)
			while(timer < gearShiftTime)
			{
				pitchFactor = Mathf.Lerp(oldPitchFactor, 0, timer / gearShiftTime);
				
				// This gear is the parameter, the gear being left, not the static field.
				if(gear == 0)
					newPitch = Mathf.Lerp(lowPitch, highPitchFirst, pitchFactor);
				else
					newPitch = Mathf.Lerp(lowPitch, highPitchSecond, pitchFactor);
				
				SetPitch(newPitch);
				SetVolume(newPitch);
				
				timer += Time.deltaTime;
				yield return null;
			}
		else
			while(timer < gearShiftTime)
			{
				pitchFactor = Mathf.Lerp(0, 1, timer / gearShiftTime);
				newPitch = Mathf.Lerp(lowPitch, shiftPitch, pitchFactor);
				
				SetPitch(newPitch);
				SetVolume(newPitch);
				
				timer += Time.deltaTime;
				yield return null;
			
			}
		
		shiftingGear = false;
	}
	
	public virtual void Skid(bool play, float volumeFactor)
	{
		if(!skidAudio)
			return;
		
		if(play)
			skidAudio.volume = Mathf.Clamp01(volumeFactor + .6f);
		else
			skidAudio.volume = 0;
	}
	
	public virtual IEnumerator Crash(float volumeFactor)
	{
		if(d.juego == 1)
		{
			// Allows at most four overlapping crash sounds.
			if(crashesStarted > 3 || OneShotLimitReached())
				yield break;
		
			if(volumeFactor > 0.8f)
			{
			
				// With integer bounds Random.Range returns 0 or 1, choosing one of the two clips
				// at random.
				int rnd = Mathf.FloorToInt(Random.Range(0,2));

				if(rnd == 1)
				{
					crashTime = crashHighSpeedDanio.length;
					carAudio.PlayOneShot(crashHighSpeedSound, Mathf.Clamp01((0.5f + volumeFactor*.5f) * crashHighVolume));
					
					if(d.camara == 1)
					{
						GameObject.Find("boing1").renderer.enabled=true;
						tiempo=1.1f;
					}
				}
				else
				{
					crashTime = crashHighSpeedSound.length;
					carAudio.PlayOneShot(crashHighSpeedDanio, Mathf.Clamp01((0.5f + volumeFactor*.5f) * crashHighVolume));
					
					if(d.camara == 1)
					{
						GameObject.Find("boing2").renderer.enabled=true;
						tiempo=1.1f;
					}
				}
				
				// The counter stays raised for crashTime seconds, which is how the limits above
				// throttle crashes.
				crashesStarted++;
				yield return new WaitForSeconds(crashTime);
				crashesStarted--;
			
			}
			
		}
	}
	
	public virtual bool OneShotLimitReached()
	{
		// True once the combined count of crashes and gear shifts exceeds 8.
		return crashesStarted + gearShiftsStarted > oneShotLimit;
	}
}
