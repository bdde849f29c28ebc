namespace Selrinia.Comm.Datalink.SFNComm
{
    /// <summary>
    /// Delegate for RxCompleteEventHandler.
    /// </summary>
    /// <param name="sender">Object that sent the event.</param>
    /// <param name="e">Data sent along with event.</param>
    public delegate void RxCompleteEventHandler(object sender, RxCompleteEventArgs e);
}
