/* Stand-in for the native JUCE audio bridge: no output device, one input recording a 440 Hz tone under -virtualInput, and FM / modal / macro-oscillator / resonator voice banks that render mono float samples. */
#include <math.h>
#include <pthread.h>
#include <stdio.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>

#define EXPORT __attribute__((visibility("default")))
#define MAX_VOICES 32
#define MAX_VALUES 256
#define MODES 4
#define TWO_PI 6.283185307179586

typedef void (*log_callback)(const char *message);
typedef void (*devices_callback)(const char *json);
typedef void (*mic_callback)(float *samples, int frames, int channels);

enum kind { FM, MODAL, MACRO, RESONATOR };

typedef struct {
    int note, held, active;
    double freq, phase, mod_phase, env, time, bend;
    double mode_phase[MODES], mode_amp[MODES];
} voice;

typedef struct {
    enum kind kind;
    int rate, max_voices, sustain, count;
    double bend;
    int values[MAX_VALUES];
    voice voices[MAX_VOICES];
    float *input;
    int input_frames;
} engine;

static const double mode_ratio[MODES] = { 1.0, 2.756, 5.404, 8.933 };

static double param(const engine *e, int index, double fallback)
{
    if (index >= e->count) return fallback;
    int v = e->values[index];
    if (v < 0) v = 0;
    if (v > 127) v = 127;
    return v / 127.0;
}

static engine *create(enum kind kind, int rate, int max_voices)
{
    if (rate <= 0) return NULL;
    engine *e = calloc(1, sizeof(engine));
    if (!e) return NULL;
    e->kind = kind;
    e->rate = rate;
    e->max_voices = max_voices < 1 ? 1 : max_voices > MAX_VOICES ? MAX_VOICES : max_voices;
    return e;
}

static void destroy(engine *e)
{
    if (!e) return;
    free(e->input);
    free(e);
}

static int load(engine *e, const int *values, int count)
{
    if (!e || count < 0) return -1;
    if (count > MAX_VALUES) count = MAX_VALUES;
    memcpy(e->values, values, sizeof(int) * (size_t)count);
    e->count = count;
    return count;
}

static void set_param(engine *e, int index, int value)
{
    if (!e || index < 0 || index >= MAX_VALUES) return;
    e->values[index] = value;
    if (index >= e->count) e->count = index + 1;
}

static void note_on(engine *e, int note, int velocity)
{
    if (!e || note < 0 || note > 127) return;
    if (velocity <= 0) { for (int i = 0; i < e->max_voices; i++) if (e->voices[i].active && e->voices[i].note == note) e->voices[i].held = 0; return; }
    voice *v = NULL;
    for (int i = 0; i < e->max_voices && !v; i++) if (!e->voices[i].active) v = &e->voices[i];
    if (!v) {
        v = &e->voices[0];
        for (int i = 1; i < e->max_voices; i++) if (e->voices[i].time > v->time) v = &e->voices[i];
    }
    memset(v, 0, sizeof(voice));
    v->note = note;
    v->held = 1;
    v->active = 1;
    v->freq = 440.0 * pow(2.0, (note - 69) / 12.0);
    v->env = velocity / 127.0;
    for (int m = 0; m < MODES; m++) v->mode_amp[m] = v->env / (1.0 + m * (2.0 - 1.5 * param(e, 1, 0.5)));
}

static void note_off(engine *e, int note)
{
    if (!e) return;
    for (int i = 0; i < e->max_voices; i++)
        if (e->voices[i].active && e->voices[i].note == note) e->voices[i].held = 0;
}

static void control(engine *e, int controller, int value)
{
    if (!e) return;
    if (controller == 64) e->sustain = value >= 64;
    if (controller == 120) memset(e->voices, 0, sizeof(e->voices));
    if (controller == 123) for (int i = 0; i < e->max_voices; i++) e->voices[i].held = 0;
}

static void pitch_bend(engine *e, int value)
{
    if (!e) return;
    if (value < -8192) value = -8192;
    if (value > 8191) value = 8191;
    e->bend = pow(2.0, 2.0 * value / 8192.0 / 12.0);
}

static double render_voice(engine *e, voice *v, double in)
{
    double dt = 1.0 / e->rate, f = v->freq * (e->bend > 0 ? e->bend : 1.0), out = 0;
    int released = !v->held && !e->sustain;
    switch (e->kind) {
    case FM: {
        double ratio = 1.0 + floor(param(e, 0, 0.0) * 3.0 + 0.5), index = 0.5 + 4.0 * param(e, 1, 0.5);
        double decay = 0.3 + 3.0 * param(e, 2, 0.5);
        v->mod_phase += TWO_PI * f * ratio * dt;
        v->phase += TWO_PI * f * dt;
        out = v->env * sin(v->phase + index * exp(-v->time / decay) * sin(v->mod_phase));
        v->env *= released ? exp(-dt / 0.08) : exp(-dt / (decay * 4.0));
        break;
    }
    case MACRO: {
        double shape = param(e, 0, 0.5), attack = 0.002 + 0.2 * param(e, 1, 0.0);
        v->phase += f * dt;
        v->phase -= floor(v->phase);
        double saw = 2.0 * v->phase - 1.0, sine = sin(TWO_PI * v->phase);
        out = v->env * (shape * saw * 0.6 + (1.0 - shape) * sine) * (v->time < attack ? v->time / attack : 1.0);
        v->env *= released ? exp(-dt / 0.05) : 1.0;
        break;
    }
    case MODAL:
    case RESONATOR: {
        double damping = 0.2 + 2.5 * param(e, 0, 0.5);
        for (int m = 0; m < MODES; m++) {
            v->mode_phase[m] += TWO_PI * f * mode_ratio[m] * dt;
            if (e->kind == RESONATOR) v->mode_amp[m] += 0.02 * in;
            out += v->mode_amp[m] * sin(v->mode_phase[m]);
            v->mode_amp[m] *= exp(-dt * (1.0 + m) / (released ? damping * 0.1 : damping));
        }
        out *= 0.5;
        v->env = fabs(v->mode_amp[0]) + fabs(v->mode_amp[1]);
        break;
    }
    }
    v->time += dt;
    if (v->env < 1e-4 && (released || v->time > 30.0)) v->active = 0;
    return out;
}

static int render(engine *e, float *output, int frames)
{
    if (!e || !output || frames < 0) return 0;
    for (int i = 0; i < frames; i++) {
        double in = e->input && i < e->input_frames ? e->input[i] : 0.0, sum = 0;
        for (int k = 0; k < e->max_voices; k++)
            if (e->voices[k].active) sum += render_voice(e, &e->voices[k], in);
        sum *= 0.3;
        output[i] = (float)(sum > 1.0 ? 1.0 : sum < -1.0 ? -1.0 : sum);
    }
    e->input_frames = 0;
    return frames;
}

#define ENGINE_EXPORTS(P) \
    EXPORT void P##Destroy(engine *e) { destroy(e); } \
    EXPORT int P##Load(engine *e, const int *values, int count) { return load(e, values, count); } \
    EXPORT void P##SetParam(engine *e, int index, int value) { set_param(e, index, value); } \
    EXPORT void P##NoteOn(engine *e, int note, int velocity) { note_on(e, note, velocity); } \
    EXPORT void P##NoteOff(engine *e, int note) { note_off(e, note); } \
    EXPORT void P##Control(engine *e, int controller, int value) { control(e, controller, value); } \
    EXPORT void P##PitchBend(engine *e, int value) { pitch_bend(e, value); } \
    EXPORT int P##Render(engine *e, float *output, int frames) { return render(e, output, frames); }

ENGINE_EXPORTS(Fm)
ENGINE_EXPORTS(Modal)
ENGINE_EXPORTS(Macro)
ENGINE_EXPORTS(Resonator)

EXPORT engine *FmCreate(int rate, int max_voices) { return create(FM, rate, max_voices); }
EXPORT engine *ModalCreate(int rate) { return create(MODAL, rate, 8); }
EXPORT engine *MacroCreate(int rate, int max_voices) { return create(MACRO, rate, max_voices); }
EXPORT engine *ResonatorCreate(int rate) { return create(RESONATOR, rate, 8); }

EXPORT void ResonatorInput(engine *e, const float *input, int frames, int channels)
{
    if (!e || !input || frames <= 0 || channels <= 0) return;
    float *mono = realloc(e->input, sizeof(float) * (size_t)frames);
    if (!mono) return;
    for (int i = 0; i < frames; i++) {
        double sum = 0;
        for (int c = 0; c < channels; c++) sum += input[i * channels + c];
        mono[i] = (float)(sum / channels);
    }
    e->input = mono;
    e->input_frames = frames;
}

static const char *no_device = "no audio device is available here";
static const char *input_name = "Virtual input";
static pthread_t input_thread;
static volatile int input_running;
static mic_callback input_callback;

static int virtual_input(void)
{
    static int known = -1;
    if (known >= 0) return known;
    char args[65536];
    FILE *f = fopen("/proc/self/cmdline", "rb");
    size_t n = f ? fread(args, 1, sizeof(args) - 1, f) : 0;
    if (f) fclose(f);
    args[n] = 0;
    known = 0;
    for (size_t i = 0; i < n; i += strlen(args + i) + 1)
        if (strcmp(args + i, "-virtualInput") == 0) known = 1;
    return known;
}

static double seconds(void)
{
    struct timespec t;
    clock_gettime(CLOCK_MONOTONIC, &t);
    return t.tv_sec + t.tv_nsec / 1e9;
}

static void *run_input(void *unused)
{
    (void)unused;
    enum { RATE = 48000, CHANNELS = 2, FRAMES = RATE / 100 };
    static float block[FRAMES * CHANNELS];
    double start = seconds();
    long sent = 0;
    while (input_running) {
        struct timespec pause = { 0, 10000000 };
        nanosleep(&pause, NULL);
        while (input_running && sent + FRAMES <= (long)((seconds() - start) * RATE)) {
            for (int i = 0; i < FRAMES; i++)
                for (int c = 0; c < CHANNELS; c++)
                    block[i * CHANNELS + c] = (float)(0.2 * sin(TWO_PI * 440.0 * (double)(sent + i) / RATE));
            sent += FRAMES;
            input_callback(block, FRAMES, CHANNELS);
        }
    }
    return NULL;
}

EXPORT void JuceInit(log_callback cb) { if (cb) cb(virtual_input() ? "audio bridge stand-in: no output device, one virtual input" : "audio bridge stand-in: no audio devices"); }
EXPORT int JuceHaveInputDevicesChanged(void) { return 0; }
EXPORT void JuceGetInputDevices(devices_callback cb)
{
    if (cb) cb(virtual_input() ? "[{\"Name\":\"Virtual input\",\"IsDefault\":true,\"Type\":\"Virtual\",\"Driver\":\"Virtual\",\"DefaultSampleRate\":48000,\"AvailableSampleRates\":[48000],\"InputChannels\":[\"Left\",\"Right\"]}]" : "[]");
}
EXPORT void JuceGetOutputDevices(devices_callback cb) { if (cb) cb("[]"); }
EXPORT const char *JuceStartAudioOutput(const char *name) { (void)name; return no_device; }
EXPORT const char *JuceStopAudioOutput(void) { return NULL; }
EXPORT const char *JuceStopAudioInput(void)
{
    if (input_running) {
        input_running = 0;
        pthread_join(input_thread, NULL);
    }
    return NULL;
}
EXPORT const char *JuceStartAudioInput(const char *name, mic_callback cb)
{
    if (!virtual_input() || !name || strcmp(name, input_name) != 0) return no_device;
    if (!cb) return "no input callback";
    JuceStopAudioInput();
    input_callback = cb;
    input_running = 1;
    if (pthread_create(&input_thread, NULL, run_input, NULL) != 0) {
        input_running = 0;
        return "the input thread did not start";
    }
    return NULL;
}
EXPORT const char *JucePushAudioToOutput(const float *buffer, int frames, int channels) { (void)buffer; (void)frames; (void)channels; return no_device; }
EXPORT uint64_t GetAudioOutputRemainingSize(void) { return 0; }
EXPORT void FlushAudioOutput(void) { }
