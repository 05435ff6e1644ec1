namespace PRISAVOInterfaces
{
    /// <summary>
    /// Base of the PRISAVO components: initialization sets the values up through initValue, and
    /// deinitialize releases them through deleValue.
    /// </summary>
    public abstract class PRISAVOInterface
    {
        public abstract void initValue();

        public abstract void deleValue();

        protected void initialization(string name)
        {
            initValue();
        }

        protected void deinitialize()
        {
            deleValue();
        }
    }
}
