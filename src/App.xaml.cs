namespace Demo1 {
    public partial class App : System.Windows.Application {
    }
}
