public static class Program {
	public static void Main() {
		Scene scene = new Scene();
		scene.Frames(3);
	}
}
