using Xunit;

public unsafe class BuildTests {
  [Fact]
  public void TheModuleLoadsItsTypes() {
    Assert.Equal("Module1.dll", typeof(b.ThisModule).Module.Name);
  }
}
