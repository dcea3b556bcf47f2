/*
 * Checks that ReachableElementCollection yields a model's elements in the order they were added,
 * through foreach, the non-generic IEnumerable and an explicit enumerator with Reset. Also checks
 * that DropGeometry gives back each of its four settings as set. Both tests call Dispose twice on
 * the same object.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Bentley.DgnPlatformNET;
using Bentley.DgnPlatformNET.Elements;
using MstnMixedAssistant;
using Xunit;

namespace MstnMixedAssistant.Tests
{
    public class AssistantTests
    {
        [Fact]
        public void ReachableElementCollection_WalksModelElementsInOrder()
        {
            DgnModelRef model = new DgnModelRef();
            model.AddElement(101);
            model.AddElement(205);
            model.AddElement(7);
            ReachableElementCollection collection = new ReachableElementCollection(model);

            List<long> ids = new List<long>();
            foreach (Element element in collection)
                ids.Add(element.ElementId);
            Assert.Equal(new long[] { 101, 205, 7 }, ids);
            Assert.Equal(new long[] { 101, 205, 7 }, ((IEnumerable)collection).Cast<Element>().Select(e => e.ElementId));
            // An empty model has no first element, so the first MoveNext creates an iterator that
            // is already at its end and returns false.
            Assert.Empty(((IEnumerable)new ReachableElementCollection(new DgnModelRef())).Cast<Element>());

            using (ReachableElementEnum enumerator = collection.GetEnumerator())
            {
                Assert.True(enumerator.MoveNext());
                // MoveNext takes the current element before advancing, so after two calls Current
                // is the second element, 205.
                Assert.True(enumerator.MoveNext());
                Assert.Equal(205, enumerator.Current.ElementId);
                // Reset starts a fresh iterator at the first element, so the next MoveNext yields
                // 101 again.
                enumerator.Reset();
                Assert.True(enumerator.MoveNext());
                Assert.Equal(101, enumerator.Current.ElementId);
                // The using block disposes the enumerator again on exit, so Dispose runs twice
                // here.
                enumerator.Dispose();
            }
        }

        [Fact]
        public void DropGeometry_GetsBackWhatWasSet()
        {
            DropGeometry dropGeometry = new DropGeometry();
            dropGeometry.SetOptions(DropGeometry.Options.OPTION_Text | DropGeometry.Options.OPTION_Complex);
            dropGeometry.SetDimensionOptions(DropGeometry.Dimensions.DIMENSION_Segments);
            dropGeometry.SetSharedCellOptions(DropGeometry.SharedCells.SHAREDCELL_NormalCellOneLevel);
            dropGeometry.SetSolidsOptions(DropGeometry.Solids.SOLID_Wireframe);

            Assert.Equal(DropGeometry.Options.OPTION_Text | DropGeometry.Options.OPTION_Complex, dropGeometry.GetOptions());
            Assert.Equal(DropGeometry.Dimensions.DIMENSION_Segments, dropGeometry.GetDimensionOptions());
            Assert.Equal(DropGeometry.SharedCells.SHAREDCELL_NormalCellOneLevel, dropGeometry.GetSharedCellOptions());
            Assert.Equal(DropGeometry.Solids.SOLID_Wireframe, dropGeometry.GetSolidsOptions());
            dropGeometry.Dispose();
            dropGeometry.Dispose();
        }
    }
}
