// Stand-ins for two engine add-ons that src/ imports and never calls (a tweening library and an
// audio add-on): their namespaces only.
namespace DG.Tweening
{
}

namespace DarkTonic.MasterAudio
{
}
