/*
 * Checks prompt option objects on their own, without opening a host document: how a message with
 * bracketed keywords splits into message, local names and global names; how FormatPrompt rebuilds
 * the text; and which argument errors the options throw.
 */
using System;
using LanlaZa.EditorInput;
using Xunit;

namespace LanlaZa.Tests
{
    public class PromptTextTests
    {
        [Fact]
        public void FormatPromptShowsMessageKeywordsDefaultKeywordAndDefaultValue()
        {
            // "<Height>" marks the default keyword, and the default is stored as the matching
            // global name H.
            var options = new PromptDistanceOptions("Length [Width/Height] <Height>: ", "W H");
            Assert.Equal("Length [Width/Height] <Height>: ", options.FormatPrompt());
            Assert.Equal("H", options.Keywords.Default);

            var plain = new PromptKeywordOptions("Pick:");
            // A message without keywords gets one trailing space after the colon.
            Assert.Equal("Pick: ", plain.FormatPrompt());
        }

        [Fact]
        public void SetMessageAndKeywordsSplitsMessageLocalAndGlobalKeywords()
        {
            var options = new PromptKeywordOptions("x");
            // The global names in the second argument pair by position with the local names in the
            // brackets.
            options.SetMessageAndKeywords("Choose [Yes/No]", "Oui Non");
            Assert.Equal("Choose", options.Message);
            Assert.Equal(2, options.Keywords.Count);
            Assert.Equal("No", options.Keywords[1].LocalName);
            Assert.Equal("Non", options.Keywords[1].GlobalName);
            Assert.Null(options.Keywords.Default);

            options.SetMessageAndKeywords("Just a message: ", null);
            Assert.Equal("Just a message: ", options.Message);
            Assert.Equal(0, options.Keywords.Count);
            Assert.Null(options.Keywords.GetDisplayString(false));

            // Three global names for two local keywords throw.
            Assert.Throws<InvalidOperationException>(() => options.SetMessageAndKeywords("Choose [Yes/No]", "A B C"));
        }

        [Fact]
        public void SelectionKeywordsRefusePromptText()
        {
            var options = new PromptSelectionOptions();
            // For selections the first argument must be only the bracketed list; a message in
            // front of it is refused below.
            options.SetKeywords("[Previous/All]", "Previous All");
            Assert.Equal("All", options.Keywords[1].GlobalName);
            Assert.Throws<ArgumentException>(() => options.SetKeywords("Select objects [All]", "All"));
        }

        [Fact]
        public void AllowedClassNeedsRejectMessageFirst()
        {
            var options = new PromptEntityOptions("Select a line: ");
            // AddAllowedClass throws while no reject message has been set with SetRejectMessage.
            Assert.Throws<InvalidOperationException>(() => options.AddAllowedClass(typeof(Teigha.DatabaseServices.Entity), false));
        }
    }
}
