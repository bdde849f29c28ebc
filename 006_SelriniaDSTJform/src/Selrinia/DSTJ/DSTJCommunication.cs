using Selrinia.Comm.Datalink.SFNComm;
using Selrinia.GTX;

namespace Selrinia.DSTJ
{
    /// <summary>
    /// DSTJ の機種別コマンド（姉妹機種 GTX のコマンドをそのまま使い、db_ は DSTJDatabase）。
    /// </summary>
    public class DSTJCommunication : GTXCommunication
    {
        public DSTJCommunication(SfnDatabase db)
            : base(db)
        { }
    }
}
