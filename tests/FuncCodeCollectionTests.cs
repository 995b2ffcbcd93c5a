/*
 * An empty collection throws ArgumentException for an absent code from getFuncCode, yet getVGModel
 * reads it as 0.0 and the not-found sum stays 0.
 */
using System;
using Xunit;

public class FuncCodeCollectionTests
{
    [Fact]
    public void AbsentCodeThrowsOnGetButReadsZeroAsModel()
    {
        using (var collection = new WrapFuncCodeCollection())
        {
            Assert.Throws<ArgumentException>(() => collection.getFuncCode("n80"));
            Assert.Equal(0.0, collection.getVGModel("n80"));
            Assert.Equal(0, collection.getNotFoundFuncCodeAllSum());
        }
    }
}
