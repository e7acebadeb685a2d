// Stand-in for the device library's local-bus driver of the controller this program runs on
// (Advantech.Adam.AdamControl), which can't be had here.
namespace Advantech.Adam
{
    public class AdamControl
    {
        public AdamControl() { }
        public AdamControl(AdamType type) { }
        public bool OpenDevice() { return false; }
        public void CloseDevice() { }
        public Configuration Configuration() { return new Configuration(null); }
    }
}
