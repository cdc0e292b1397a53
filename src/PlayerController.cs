using UnityEngine;
using UnityEngine.UI;

public class PlayerController : MonoBehaviour {
	
	public float speed;
	public Text scoreText;
	public Text timerText;
	/// <summary>
	/// Static fields survive Application.LoadLevel, so Start must reset score and timer on every
	/// restart.
	/// </summary>
	public static int score;
	public static float timer;
	public GameObject child; 			// сюда передаем префаб нинзя какой хотим спавнить
	public GameObject goal;				// сюда передаем префаб цели 
	public Transform[] spawnPoints;		// здесь мы сохраняем координаты точек спавна
	private Animator anim;
	public GameObject gameOverScreen;
	// Инициализация
	void Start () {
		Color color = new Color32(47,207,207,1);		// цвет игрока   r - red, g - green, b - blue, alpha - прозрачность
		transform.gameObject.renderer.material.color = color;
		score = 0;		// устанавливаем счет в ноль
		timer = 0;		// устанавливаем таймер в ноль
		anim = gameOverScreen.GetComponent<Animator> ();		// получаем анимацию GameOver чтоб потом можно было ее запустить, тригерить
		// The field held the prefab; after this it holds the spawned instance, so later spawns
		// clone that instance.
		goal = (GameObject) Instantiate(goal, new Vector3(Random.Range(-13, 13), 1, Random.Range(-13, 13)), Quaternion.identity);	// спавним первую цель go

	}

	// Вызывается при входе в триггер
	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Goal")
		{
			// Каждый раз когда я касаюсь цели надо 
			// 1. Уничтожить старую цель
			// 2. Создать новую мишень
			// 3. Добавить очки к счету
			// 4. Заспавнить нинзя
			Destroy (goal);			// 1. Уничтожаем старую цель
			// Destroy is deferred to the end of the frame, so the old goal can still be cloned
			// here; int bounds give -13..12.
			goal = (GameObject) Instantiate(goal, new Vector3(Random.Range(-13, 13), 1, Random.Range(-13, 13)), Quaternion.identity);	// 2. спавним новую цель
			score += 10;			// 3. Добавить очки к счету
			// The int overload excludes the maximum, so the index stays within the array; an empty
			// array makes it throw.
			int randomIndex = Random.Range(0, spawnPoints.Length);	// выбираем произвольный индекс из коллекции spawnPoints
			Instantiate(child, spawnPoints[randomIndex].position, spawnPoints[randomIndex].rotation);	// 4. спавним нинзя в точке спавна
		}
		if (other.gameObject.tag == "Net")		// если попадаем в сеть проигрываем анимацию GameOver
		{
			anim.SetTrigger ("GameOver");		// вызываем метод запуска анимации GameOver'а
		}

	}
	// Update is called once per frame
	void Update ()
	{
		if (Input.GetKeyDown(KeyCode.Space))
		{
			Restart();
		}
	}
	
	void FixedUpdate ()
	{
		// Inside FixedUpdate, Time.deltaTime returns the fixed step, so the timer counts seconds
		// upward.
		timer += 1.0f * Time.deltaTime;			// запускаем таймер
		// Движение игрока (с клавиатуры)
		float moveHorizontal = Input.GetAxis ("Horizontal");		// Горизонтальная ось
		float moveVertical = Input.GetAxis ("Vertical");			// Вертикальная ось
		Vector3 movement = new Vector3 (moveHorizontal, 0, moveVertical);		// Конечный вектор
		// Scaling by the fixed step keeps force per second the same if the physics rate changes.
		rigidbody.AddForce (movement * speed * Time.deltaTime);					// перемещаем игрока используя силу
		scoreText.text = "Score: " + score.ToString();			// Отображение счета
		timerText.text = "" + timer;							// Отображение таймера
		// The timer only grows from zero, so this never fires.
		if (timer <= 0)			// если таймер кончился - запускаем анимацию GameOver
		{
			anim.SetTrigger ("GameOver");			// запуск GameOver анимации
		}

	}
	void Restart()		// перезапуск уровня
	{
		// Reloads the current scene, so Start resets score and timer.
		Application.LoadLevel (Application.loadedLevel);
	}
}
