/*
 * Drives the car's engine audio from its rigidbody speed: five looping layers are created in
 * Awake, and each Update maps speed onto a sine-eased 0 to 7 range whose whole part is the gear
 * and whose fraction, boosted by d.posAcelerador, sets pitch and volume. A gear change hands pitch
 * to the GearShift coroutine, which blocks Update's pitch work until it ends. It also starts and
 * switches background music, stops music and the five engine loops when d.baseMensajes exceeds 8,
 * and plays crash one-shots that briefly show boing objects, which Update hides again.
 */
using UnityEngine;
using System.Collections;
using Boo.Lang.Runtime;

//CODIGO DE SONIDO DEL CARRO
[System.Serializable]
public class SoundController22 : MonoBehaviour
{
    private Car22 car;
    public AudioClip D;
    public float DVolume;
    public AudioClip E;
    public float EVolume;
    public AudioClip F;
    public float FVolume;
    public AudioClip K;
    public float KVolume;
    public AudioClip L;
    public float LVolume;
    public AudioClip crashHighSpeedSound;
    public AudioClip crashHighSpeedDanio;
    public float crashHighVolume;
    public AudioClip skidSound;
    public AudioClip musicaFondo;
    public AudioClip musicaNivel;
    public float BackgroundMusicVolume;
    private AudioSource DAudio;
    private AudioSource EAudio;
    private AudioSource FAudio;
    private AudioSource KAudio;
    private AudioSource LAudio;
    private AudioSource skidAudio;
    private AudioSource carAudio;
    private AudioSource backgroundMusicAS;
    private float carMaxSpeed;
    private float gearShiftTime;
    private bool shiftingGear;
    /// <summary>
    /// OneShotLimitReached adds gearShiftsStarted to crashesStarted, which counts crashes still
    /// waiting out their crashTime.
    /// </summary>
    private int gearShiftsStarted;
    private int crashesStarted;
    private float crashTime;
    private int oneShotLimit;
    private float idleFadeStartSpeed;
    private float idleFadeStopSpeed;
    private float idleFadeSpeedDiff;
    private float speedFadeStartSpeed;
    private float speedFadeStopSpeed;
    private float speedFadeSpeedDiff;
    private bool soundsSet;
    private float inputFactor;
    [System.NonSerialized]
    public static int gear = 0;
    private int topGear;
    private float idlePitch;
    private float startPitch;
    private float lowPitch;
    private float medPitch;
    private float highPitchFirst;
    private float highPitchSecond;
    private float highPitchThird;
    private float highPitchFourth;
    private float shiftPitch;
    /// <summary>
    /// Pitch fraction from the last frame that ran the pitch code, used as the starting point of a
    /// gear shift.
    /// </summary>
    private float prevPitchFactor;
    private float tiempoSon;
    /// <summary>
    /// Background music starts once tiempoSon passes 1 second, after which sonando stays true.
    /// </summary>
    private bool sonando;

    /// <summary>
    /// Crash sets it to 1.1 when a boing object is shown; Update only advances it while above 1 and
    /// hides both objects past 1.4, about 0.3 seconds later.
    /// </summary>
    private float tiempo;
    /// <summary>
    /// Defaults for the public fields apply only where the inspector holds no serialized value.
    /// </summary>
    public  SoundController22() {
        this.DVolume = 1F;
        this.EVolume = 1F;
        this.FVolume = 1F;
        this.KVolume = 1F;
        this.LVolume = 1F;
        this.crashHighVolume = 1F;
        this.BackgroundMusicVolume = 0.6F;
        this.carMaxSpeed = 55F;
        this.gearShiftTime = 0.1F;
        this.crashTime = 0.2F;
        this.oneShotLimit = 8;
        this.idleFadeStartSpeed = 3F;
        this.idleFadeStopSpeed = 10F;
        this.idleFadeSpeedDiff = 7F;
        this.speedFadeStopSpeed = 8F;
        this.speedFadeSpeedDiff = 8F;
        this.topGear = 7;
        this.idlePitch = 0.7F;
        this.startPitch = 0.85F;
        this.lowPitch = 1.17F;
        this.medPitch = 1.25F;
        this.highPitchFirst = 1.65F;
        this.highPitchSecond = 1.76F;
        this.highPitchThird = 1.8F;
        this.highPitchFourth = 1.86F;
        this.shiftPitch = 1.44F;
    }
    public virtual void Awake() {
        this.tiempo = 0;
        this.car = (Car22)((UnityEngine.Component)((UnityEngine.Component)this.transform).GetComponent(typeof(Car22)));
        // Scales the inspector volumes once, so each engine layer's maximum is 40% of the set
        // value, or 70% for K.
        this.DVolume = this.DVolume * 0.4F;
        this.EVolume = this.EVolume * 0.4F;
        this.FVolume = this.FVolume * 0.4F;
        this.KVolume = this.KVolume * 0.7F;
        this.LVolume = this.LVolume * 0.4F;
        this.DAudio = (AudioSource)((UnityEngine.Component)this).gameObject.AddComponent(typeof(UnityEngine.AudioSource));
        this.DAudio.loop = true;
        this.DAudio.clip = this.D;
        this.DAudio.volume = this.DVolume;
        this.DAudio.Play();
        this.EAudio = (AudioSource)((UnityEngine.Component)this).gameObject.AddComponent(typeof(UnityEngine.AudioSource));
        this.EAudio.loop = true;
        this.EAudio.clip = this.E;
        this.EAudio.volume = this.EVolume;
        this.EAudio.Play();
        this.FAudio = (AudioSource)((UnityEngine.Component)this).gameObject.AddComponent(typeof(UnityEngine.AudioSource));
        this.FAudio.loop = true;
        this.FAudio.clip = this.F;
        this.FAudio.volume = this.FVolume;
        this.FAudio.Play();
        this.KAudio = (AudioSource)((UnityEngine.Component)this).gameObject.AddComponent(typeof(UnityEngine.AudioSource));
        this.KAudio.loop = true;
        this.KAudio.clip = this.K;
        this.KAudio.volume = this.KVolume;
        this.KAudio.Play();
        this.LAudio = (AudioSource)((UnityEngine.Component)this).gameObject.AddComponent(typeof(UnityEngine.AudioSource));
        this.LAudio.loop = true;
        this.LAudio.clip = this.L;
        this.LAudio.volume = this.LVolume;
        this.LAudio.Play();
        // The skid loop runs silently from the start; Skid only raises its volume.
        this.skidAudio = (AudioSource)((UnityEngine.Component)this).gameObject.AddComponent(typeof(UnityEngine.AudioSource));
        this.skidAudio.loop = true;
        this.skidAudio.clip = this.skidSound;
        this.skidAudio.volume = (int)0;
        this.skidAudio.Play();
        this.carAudio = (AudioSource)((UnityEngine.Component)this).gameObject.AddComponent(typeof(UnityEngine.AudioSource));
        this.carAudio.loop = false;
        this.carAudio.playOnAwake = false;
        this.carAudio.Stop();
        // Both crash clips must be assigned, since their lengths are read here.
        this.crashTime = UnityEngine.Mathf.Max(this.crashHighSpeedDanio.length, this.crashHighSpeedSound.length);
        this.soundsSet = false;
        // With the defaults these give 10 - 3 = 7 and 8 - 0 = 8.
        this.idleFadeSpeedDiff = this.idleFadeStopSpeed - this.idleFadeStartSpeed;
        this.speedFadeSpeedDiff = this.speedFadeStopSpeed - this.speedFadeStartSpeed;
    }
    public virtual void Start() {
        // Created in Start but not played; Update plays it after the one-second delay.
        this.backgroundMusicAS = (AudioSource)((UnityEngine.Component)this).gameObject.AddComponent(typeof(UnityEngine.AudioSource));
        this.backgroundMusicAS.loop = true;
        this.backgroundMusicAS.clip = this.musicaNivel;
        this.backgroundMusicAS.volume = this.BackgroundMusicVolume;
        this.sonando = false;
    }
    public virtual void Update() {
        if (!(this.tiempo <= 1)) {
            this.tiempo = this.tiempo + UnityEngine.Time.deltaTime;
            if (!(this.tiempo <= 1.4f)) {
                UnityEngine.GameObject.Find("boing1").renderer.enabled = false;
                UnityEngine.GameObject.Find("boing2").renderer.enabled = false;
                this.tiempo = 0;
            }
        }
        if (!this.sonando) {
            this.tiempoSon = this.tiempoSon + UnityEngine.Time.deltaTime;
            if (!(this.tiempoSon <= 1)) {
                this.sonando = true;
                this.backgroundMusicAS.Play();
            }
        }
        // Setting d.baseMensajes to 4 makes the switch to musicaFondo happen once rather than
        // every frame.
        if (d.baseMensajes == 3) {
            this.backgroundMusicAS.Stop();
            this.backgroundMusicAS.clip = this.musicaFondo;
            this.backgroundMusicAS.Play();
            d.baseMensajes = 4;
        }
        // Runs every frame while above 8, keeping music and engine loops stopped.
        if (d.baseMensajes > 8) {
            this.backgroundMusicAS.Stop();
            this.DAudio.Stop();
            this.EAudio.Stop();
            this.FAudio.Stop();
            this.KAudio.Stop();
            this.LAudio.Stop();
        }
        var carVelocity = ((UnityEngine.Component)this.car).rigidbody.velocity.magnitude;
        // idleFader is speed as a 0 to 1 share of the car's velocidadMaxima; KAudio fades in with
        // it and is left out of SetPitch, so it is never repitched here.
        var idleFader = UnityEngine.Mathf.Clamp01(carVelocity / this.car.velocidadMaxima);
        this.KAudio.volume = UnityEngine.Mathf.Lerp((int)0, this.KVolume, idleFader);
        // While GearShift runs, it alone sets pitch and volume, and prevPitchFactor keeps its last
        // value.
        if (this.shiftingGear)
            return;
        // Sine easing rises fast at low speed: idleFader 0.5 gives 7 × sin(45°) ≈ 4.95, so gear 4
        // with fraction 0.95.
        var pitchFactor = this.Sinerp(((int)0), this.topGear, idleFader);
        var currentGear = ((int)pitchFactor);
        pitchFactor = pitchFactor - currentGear;
        var test = pitchFactor;
        pitchFactor = pitchFactor * 0.3F;
        // 30% of the fraction always counts and 70% scales with throttle, full at d.posAcelerador
        // 0.5; at 0.25 the 0.95 fraction becomes 0.285 + 0.3325 ≈ 0.62.
        pitchFactor = pitchFactor + ((((test * 0.7F)) * UnityEngine.Mathf.Clamp01((d.posAcelerador * 2))));
        if (currentGear != SoundController22.gear) {
            // The old gear is passed because the static is only updated after the coroutine
            // starts.
            if ((currentGear > SoundController22.gear))
                StartCoroutine_Auto(this.GearShift(this.prevPitchFactor, pitchFactor, SoundController22.gear, true)); else
                StartCoroutine_Auto(this.GearShift(this.prevPitchFactor, pitchFactor, SoundController22.gear, false));
            SoundController22.gear = currentGear;
        } else {
            var newPitch = 0F;
            // Each gear lerps between its own low and high pitch; gears 3 to 7 share medPitch to
            // highPitchFourth, so gear 4 at 0.62 gives about 1.63.
            if ((SoundController22.gear == 0))
                newPitch = UnityEngine.Mathf.Lerp(this.idlePitch, this.highPitchFirst, pitchFactor); else
            if ((SoundController22.gear == 1))
                newPitch = UnityEngine.Mathf.Lerp(this.startPitch, this.highPitchSecond, pitchFactor); else
            if ((SoundController22.gear == 2))
                newPitch = UnityEngine.Mathf.Lerp(this.lowPitch, this.highPitchThird, pitchFactor); else
                newPitch = UnityEngine.Mathf.Lerp(this.medPitch, this.highPitchFourth, pitchFactor);
            // Above 1.51 the four escape objects are shown; they are looked up by name every
            // frame.
            if (!(newPitch <= 1.51f)) {
                UnityEngine.GameObject.Find("escape1").renderer.enabled = true;
                UnityEngine.GameObject.Find("escape2").renderer.enabled = true;
                UnityEngine.GameObject.Find("escape3").renderer.enabled = true;
                UnityEngine.GameObject.Find("escape4").renderer.enabled = true;
            } else {
                UnityEngine.GameObject.Find("escape1").renderer.enabled = false;
                UnityEngine.GameObject.Find("escape2").renderer.enabled = false;
                UnityEngine.GameObject.Find("escape3").renderer.enabled = false;
                UnityEngine.GameObject.Find("escape4").renderer.enabled = false;
            }
            this.SetPitch(newPitch);
            this.SetVolume(newPitch);
        }
        this.prevPitchFactor = pitchFactor;
    }
    /// <summary>
    /// Coserp eases in, slow near 0, while Sinerp eases out; value 0.5 maps to about 29% and 71% of
    /// the way.
    /// </summary>
    public virtual float Coserp(float start, float end, float value) {
        return UnityEngine.Mathf.Lerp(start, end, (1F - UnityEngine.Mathf.Cos((value * (((float)System.Math.PI) * 0.5F))))); }
    public virtual float Sinerp(float start, float end, float value) {
        return UnityEngine.Mathf.Lerp(start, end, (UnityEngine.Mathf.Sin((value * (((float)System.Math.PI) * 0.5F)))) ); }
    public virtual void SetPitch(float pitch) {
        this.DAudio.pitch = pitch;
        this.EAudio.pitch = pitch;
        this.FAudio.pitch = pitch;
        this.LAudio.pitch = pitch;
    }
    public virtual void SetVolume(float pitch) {
        // Lerp clamps, so dFactor is 0 at startPitch and below and 1 at highPitchSecond and above;
        // pitch 1.63 gives (1.63 - 0.85) / 0.91 ≈ 0.86.
        var dFactor = UnityEngine.Mathf.Lerp(((float)0), ((float)1), (((pitch - this.startPitch)) / ((this.highPitchSecond - this.startPitch))));
        this.DAudio.volume = UnityEngine.Mathf.Lerp(((int)0), this.DVolume, dFactor);
        // F keeps 80 to 100% of its volume by dFactor, then 70% of that is fixed and 30% follows
        // clamped throttle; E below uses 89 to 100% and an 80/20 split.
        var fFactor = UnityEngine.Mathf.Lerp((this.FVolume * 0.8F), this.FVolume, dFactor);
        this.FAudio.volume = (fFactor * 0.7F) + ((((fFactor * 0.3F) * UnityEngine.Mathf.Clamp01(d.posAcelerador))));
        var eFactor = UnityEngine.Mathf.Lerp((this.EVolume * 0.89F), this.EVolume, dFactor);
        this.EAudio.volume = (eFactor * 0.8F) + ((((eFactor * 0.2F) * UnityEngine.Mathf.Clamp01(d.posAcelerador))));
    }
    public virtual IEnumerator GearShift(float oldPitchFactor, float newPitchFactor, int gear, bool shiftUp) {
        // Holding shiftingGear true for gearShiftTime (0.1 s) makes Update return early until the
        // loop ends.
        this.shiftingGear = true;
        var timer = 0F;
        var pitchFactor = 0F;
        var newPitch = 0F;
        if (shiftUp) {
            while (timer < this.gearShiftTime) {
                // Upshift: the fraction falls from its old value to 0, pulling pitch from the old
                // fraction's point on the chosen range down toward lowPitch.
                pitchFactor = UnityEngine.Mathf.Lerp(oldPitchFactor, ((int)0), (timer / this.gearShiftTime));
                if ((gear == 0))
                    newPitch = UnityEngine.Mathf.Lerp(this.lowPitch, this.highPitchFirst, pitchFactor); else
                    newPitch = UnityEngine.Mathf.Lerp(this.lowPitch, this.highPitchSecond, pitchFactor);
                this.SetPitch(newPitch);
                this.SetVolume(newPitch);
                timer += UnityEngine.Time.deltaTime;
                // One step per frame, with timer advancing by deltaTime, so a 0.1 s shift at 60
                // fps takes about 6 frames.
                yield return null;
            }
        } else {
            while (timer < this.gearShiftTime) {
                // Downshift: pitch rises from lowPitch 1.17 toward shiftPitch 1.44 over the shift.
                pitchFactor = UnityEngine.Mathf.Lerp(((int)0), ((int)1), (timer / this.gearShiftTime));
                newPitch = UnityEngine.Mathf.Lerp(this.lowPitch, this.shiftPitch, pitchFactor);
                this.SetPitch(newPitch);
                this.SetVolume(newPitch);
                timer += UnityEngine.Time.deltaTime;
                yield return null;
            }
        }
        this.shiftingGear = false;
    }
    public virtual void Skid(bool play, float volumeFactor) {
        if (!(bool)(UnityEngine.Object)this.skidAudio)
            return;
        // volumeFactor 0.3 gives 0.9, and 0.4 or more plays at full volume; the check above
        // returns while skidAudio does not exist.
        if (play)
            this.skidAudio.volume = UnityEngine.Mathf.Clamp01((volumeFactor + 0.6F)); else
            this.skidAudio.volume = (int)0;
    }
    public virtual IEnumerator Crash(float volumeFactor) {
        // Nothing plays unless d.juego is 1; more than three overlapping crashes or the one-shot
        // limit also stop it.
        if (d.juego == 1) {
            if (this.crashesStarted > 3 || this.OneShotLimitReached())
                yield break;
            // Only factors above 0.8 play; CrashController22 sends anything above 0.6.
            if (!(volumeFactor <= 0.8f)) {
                // Range with int bounds excludes the maximum, so ver is 0 or 1 with equal odds.
                var ver = UnityEngine.Mathf.FloorToInt(UnityEngine.Random.Range(((int)0), ((int)2)));
                if ((ver == 1)) {
                    this.crashTime = this.crashHighSpeedDanio.length;
                    // Volume is (0.5 + 0.5 × factor) × crashHighVolume, clamped: factor 0.9 gives
                    // 0.95.
                    this.carAudio.PlayOneShot(this.crashHighSpeedSound, UnityEngine.Mathf.Clamp01(((0.5F + (volumeFactor * 0.5F))) * this.crashHighVolume));
                    // With d.camara 1 a boing object is shown, and tiempo 1.1 arms Update to hide
                    // it.
                    if (d.camara == 1) {
                        UnityEngine.GameObject.Find("boing1").renderer.enabled = true;
                        this.tiempo = 1.1f;
                    }
                } else {
                    this.crashTime = this.crashHighSpeedSound.length;
                    this.carAudio.PlayOneShot(this.crashHighSpeedDanio, UnityEngine.Mathf.Clamp01(((0.5F + (volumeFactor * 0.5F))) * this.crashHighVolume));
                    if (d.camara == 1) {
                        UnityEngine.GameObject.Find("boing2").renderer.enabled = true;
                        this.tiempo = 1.1f;
                    }
                }
                this.crashesStarted = this.crashesStarted + 1;
                yield return new UnityEngine.WaitForSeconds(this.crashTime);
                this.crashesStarted = this.crashesStarted - 1;
            }
        }
    }
    public virtual bool OneShotLimitReached() {
        // With oneShotLimit 8 this turns true at nine active sounds.
        return ((this.crashesStarted + this.gearShiftsStarted) > this.oneShotLimit); }
    public virtual void Main() {
    }
}
