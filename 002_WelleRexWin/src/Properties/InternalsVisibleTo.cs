using System.Runtime.CompilerServices;

// 테스트 프로젝트가 internal 클래스(TransactionViewModel 등)를 사용할 수 있도록
[assembly: InternalsVisibleTo("WelleRex.Tests")]
