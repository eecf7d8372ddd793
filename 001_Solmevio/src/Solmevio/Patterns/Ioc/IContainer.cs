namespace Solmevio.Patterns.Ioc {
	public interface IContainer {
	}
}
