// Writes the silent placeholders for the game's XACT audio (Game1.cs opens them): the settings
// file ChalkedAudio.xgs with the categories, the in-memory wave bank waveBank.xwb with one silent
// wave (0.1 s of 16-bit mono 22050 Hz zeros), and the sound bank soundBank.xsb with one simple cue
// per name the code plays, each playing that wave. Only the fields MonoGame 3.8's AudioEngine,
// WaveBank and SoundBank readers use are filled in; the rest are zero. Run by SilentAudio.targets.
using System;
using System.IO;
using System.Linq;
using System.Text;
using Microsoft.Build.Framework;
using Microsoft.Build.Utilities;

public class SilentAudio : Task
{
    [Required] public string OutputDirectory { get; set; }

    static readonly string[] Categories = { "Global", "Default", "Music", "SoundEffect" };
    const string MusicCue = "Chalked_fullMix"; // in category Music, every other cue in SoundEffect
    static readonly string[] Cues = { MusicCue, "interface_cancel", "interface_choosing",
        "speech_weGotEmSir", "speech_ok", "bombset_incorrect", "bombset_press", "speech_out",
        "destruction", "speech_readyForActionSir", "speech_sorrySir", "speech_wereGonnaGetEmSir",
        "bombset_complete", "speech_affirmative", "speech_leavingFlag" };
    const string WaveBankName = "waveBank";
    const int Rate = 22050, Samples = Rate / 10;
    const byte ZeroDecibels = 0xB4; // XACT's volume byte for 0 dB

    public override bool Execute()
    {
        Directory.CreateDirectory(OutputDirectory);
        File.WriteAllBytes(Path.Combine(OutputDirectory, "ChalkedAudio.xgs"), Write(Settings));
        File.WriteAllBytes(Path.Combine(OutputDirectory, "waveBank.xwb"), Write(WaveBank));
        File.WriteAllBytes(Path.Combine(OutputDirectory, "soundBank.xsb"), Write(SoundBank));
        return true;
    }

    static byte[] Write(Action<BinaryWriter> body)
    {
        var stream = new MemoryStream();
        using (var w = new BinaryWriter(stream)) body(w);
        return stream.ToArray();
    }

    static byte[] Ascii(string s) { return Encoding.ASCII.GetBytes(s); }
    static byte[] Name64(string s) { return Ascii(s.PadRight(64, '\0')); }

    // AudioEngine: 77-byte header, category records (10 bytes each), category names.
    static void Settings(BinaryWriter w)
    {
        const int header = 77;
        int names = header + 10 * Categories.Length;
        w.Write(Ascii("XGSF"));
        w.Write((ushort)0); w.Write((ushort)42);                 // tool, format version
        w.Write((ushort)0); w.Write(0L); w.Write((byte)1);       // crc, last modified, platform
        w.Write((ushort)Categories.Length);
        w.Write((ushort)0);                                      // variables
        w.Write((ushort)0); w.Write((ushort)0);
        w.Write((ushort)0); w.Write((ushort)0); w.Write((ushort)0); // RPC curves, DSP presets, DSP parameters
        w.Write(header); w.Write(0);                             // categories, variables
        w.Write(0); w.Write(0); w.Write(0); w.Write(0);
        w.Write(names); w.Write(0);                              // category names, variable names
        w.Write(0); w.Write(0); w.Write(0);                      // RPC, DSP presets, DSP parameters
        foreach (var name in Categories)
        {
            w.Write((byte)255);                                  // no instance limit
            w.Write((ushort)0); w.Write((ushort)0); w.Write((byte)0); // fade in, fade out, behavior
            w.Write((ushort)0); w.Write(ZeroDecibels);
            w.Write((byte)(name == "Music" ? 3 : 2));            // public, Music is background music
        }
        foreach (var name in Categories) w.Write(Ascii(name + "\0"));
    }

    // WaveBank (version 46): 52-byte header with five segments, bank data, one 24-byte entry, the wave.
    static void WaveBank(BinaryWriter w)
    {
        const int header = 52, bankData = 84, entries = header + bankData, data = entries + 24;
        const int length = Samples * 2;
        w.Write(Ascii("WBND"));
        w.Write(46); w.Write(44);                                // content version, header version
        w.Write(header); w.Write(bankData);                      // segment 0: bank data
        w.Write(entries); w.Write(24);                           // segment 1: entry metadata
        w.Write(0L); w.Write(0L);                                // segments 2, 3: seek tables, entry names
        w.Write(data); w.Write(length);                          // segment 4: wave data
        w.Write(0); w.Write(1); w.Write(Name64(WaveBankName));   // flags (in memory), entries, name
        w.Write(24); w.Write(0); w.Write(4);                     // entry size, entry name size, alignment
        w.Write(Samples << 4);                                   // flags and duration
        w.Write(1 << 31 | 2 << 23 | Rate << 5 | 1 << 2);         // 16-bit, block align 2, rate, mono, PCM
        w.Write(0); w.Write(length); w.Write(0); w.Write(0);     // offset, length, loop start, loop length
        w.Write(new byte[length]);
    }

    // SoundBank: 74-byte header, wave bank name, two simple sounds (Music, SoundEffect), the simple
    // cues (flags, sound offset) and the cue names, in cue order.
    static void SoundBank(BinaryWriter w)
    {
        const int header = 74, sounds = header + 64, cues = sounds + 2 * 12;
        int names = cues + 5 * Cues.Length;
        var nameTable = Ascii(string.Concat(Cues.Select(c => c + "\0")));
        w.Write(Ascii("SDBK"));
        w.Write((ushort)0); w.Write((ushort)43);                 // tool, format version
        w.Write((ushort)0); w.Write(0L); w.Write((byte)1);       // crc, last modified, platform
        w.Write((ushort)Cues.Length); w.Write((ushort)0);        // simple cues, complex cues
        w.Write((ushort)0); w.Write((ushort)Cues.Length);        // total cues
        w.Write((byte)1); w.Write((ushort)2);                    // wave banks, sounds
        w.Write((ushort)nameTable.Length); w.Write((ushort)0);
        w.Write(cues); w.Write(0); w.Write(names);               // simple cues, complex cues, cue names
        w.Write(0); w.Write(0); w.Write(0);                      // variation tables
        w.Write(header); w.Write(0); w.Write(0);                 // wave bank names, name hash tables
        w.Write(sounds);
        w.Write(Name64(WaveBankName));
        foreach (var category in new[] { "Music", "SoundEffect" })
        {
            w.Write((byte)0);                                    // simple sound
            w.Write((ushort)Array.IndexOf(Categories, category));
            w.Write(ZeroDecibels); w.Write((short)0); w.Write((byte)0); w.Write((ushort)0); // volume, pitch, priority
            w.Write((ushort)0); w.Write((byte)0);                // track 0 of wave bank 0
        }
        foreach (var cue in Cues)
        {
            w.Write((byte)0);
            w.Write(cue == MusicCue ? sounds : sounds + 12);
        }
        w.Write(nameTable);
    }
}
