namespace Norvovex.Xml
{
    internal abstract class InputCueWriter : CueWriter
    {
        private readonly InputCue cue;

        protected InputCueWriter(InputCue cue)
            : base(cue)
        {
            this.cue = cue;
        }

        protected override void OnWrite()
        {
            Node.SetAttributeValue("id", cue.Id);
            Node.SetAttributeValue("key", cue.Key);
            Node.SetAttributeValue("dorecording", cue.DoRecording);
        }
    }
}
