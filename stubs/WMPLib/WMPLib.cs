// Stand-in for Interop.WMPLib (the Windows Media Player type library): the player's controls and
// settings that the AxWMPLib stand-in hands out. No media engine: nothing is decoded or played.
namespace WMPLib
{
    public interface IWMPControls
    {
        void play();
        void pause();
        void stop();
    }

    public interface IWMPSettings
    {
        int volume { get; set; }
    }
}
